// The host's part (the native app that embeds the engine is not on these machines): starts the
// exhibit server stand-in, builds the scenes, answers GetUserData with UserInfo, and turns typed
// commands into native messages, taps, drags, joystick and touch input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Default visitor in the "userId|expoId|sex|userName|isMy" form that InitInterface.UserInfo
    /// splits; --user replaces it whole.
    /// </summary>
    static string user = "1|1001|m|Alice|true";
    /// <summary>
    /// Each scene builder registered in Main sets this; Frames clears it once UserInfo has been
    /// sent, so every Pavilion or Block_798 load gets exactly one answer.
    /// </summary>
    static bool userPending;

    public static void Main(string[] args)
    {
        string server = null;
        // Arguments are read in pairs, so a trailing flag without a value is ignored; an unknown
        // flag prints the usage and returns before anything is built.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--platform":
                    // Any value other than IOS or Web, including a misspelling, selects Android.
                    Application.platform = value == "IOS" ? RuntimePlatform.IPhonePlayer : value == "Web" ? RuntimePlatform.WebGLPlayer : RuntimePlatform.Android;
                    break;
                // The trailing slash is trimmed because PointAt appends a PathAndQuery that
                // already starts with "/".
                case "--server": server = value.TrimEnd('/'); break;
                case "--user": user = value; break;
                case "--language": Application.systemLanguage = value == "en" ? SystemLanguage.English : SystemLanguage.Chinese; break;
                default: Console.WriteLine("usage: [--platform Android|IOS|Web] [--server URL] [--user id|expo|sex|name|isMy] [--language zh|en]"); return;
            }
        }
        using ExpoServer local = server == null ? new ExpoServer() : null;
        // Without --server the local ExpoServer is created and its BaseUrl used; the using
        // declaration disposes it when Main returns.
        PointAt(server ?? local.BaseUrl);
        // The wrappers only flag the pending answer; NullScenes sets no flag, so it never receives
        // UserInfo.
        Engine.Scenes["Pavilion"] = () => { Scenes.Pavilion(); userPending = true; };
        Engine.Scenes["Block_798"] = () => { Scenes.Block798(); userPending = true; };
        Engine.Scenes["NullScenes"] = Scenes.NullScenes;
        Engine.Load("Pavilion");
        // Ninety frames before the first command; at the 30 frames per second that "wait" assumes,
        // three seconds.
        Frames(90);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Blank lines and lines starting with "#" are skipped, so Run always receives at least
            // one word.
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            Run(line.Trim());
        }
    }

    /// <summary>Every UrlPath address goes to the server stand-in.</summary>
    static void PointAt(string baseUrl)
    {
        foreach (FieldInfo f in typeof(UrlPath).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)))
        {
            string url = (string)f.GetValue(null);
            if (url.StartsWith("http")) f.SetValue(null, baseUrl + new Uri(url).PathAndQuery);
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
            InitInterface init = GameObject.Find("Initialize")?.GetComponent<InitInterface>();
            // Waiting for abstractClass means InitInterface.Start has run and sent GetUserData, so
            // the answer always follows the request.
            if (userPending && init != null && init.abstractClass != null)
            {
                userPending = false;
                Engine.SendMessage("Initialize", "UserInfo", user);
            }
        }
    }

    /// <summary>
    /// Falls back to scanning Engine.All by name, so "show" can report an object GameObject.Find
    /// misses, such as a hidden one.
    /// </summary>
    static GameObject Any(string name) => GameObject.Find(name) ?? Engine.All().FirstOrDefault(g => g.name == name);

    static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(w[0].Length).Trim();
        // Parses word i with the invariant culture, so "0.5" reads the same on any system locale;
        // a missing word throws.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "tap":
                GameObject target = GameObject.Find(rest);
                if (target == null || Camera.main == null) { Console.WriteLine("tap: no " + rest + " on screen"); return; }
                Collider c = target.GetComponent<Collider>();
                // Aims at the collider's bounds centre when there is one, otherwise the object's
                // pivot, then presses and releases one frame apart.
                Input.mousePosition = Camera.main.WorldToScreenPoint(c != null ? c.bounds.center : target.transform.position);
                Input.PressMouse();
                Frames(1);
                Input.ReleaseMouse();
                break;
            case "drag":
                Vector2 from = new Vector2(F(1), F(2)), to = new Vector2(F(3), F(4));
                Input.mousePosition = from;
                Input.PressMouse();
                // Ten steps, each a tenth of the way: from (100,100) to (300,100), step 1 is at
                // (120,100) with deltaPosition (20,0).
                for (int i = 1; i <= 10; i++)
                {
                    Frames(1);
                    Vector2 at = from + (to - from) * (i / 10f);
                    Input.touches = new System.Collections.Generic.List<Touch> { new Touch { position = at, deltaPosition = (to - from) * 0.1f, phase = TouchPhase.Moved } };
                    Input.mousePosition = at;
                }
                Frames(1);
                Input.touches.Clear();
                Input.ReleaseMouse();
                break;
            case "stick":
                // Every EasyJoystick in Engine.All whose name contains the second word,
                // case-insensitively; the deflection stays until another "stick" sets it, e.g.
                // "stick left 0 0".
                foreach (EasyJoystick j in Engine.All().SelectMany(g => g.GetComponents<EasyJoystick>()).Where(j => j.name.IndexOf(w[1], StringComparison.OrdinalIgnoreCase) >= 0))
                    j.deflection = new Vector2(F(2), F(3));
                break;
            case "pinch":
                float d = F(1);
                // Thirty-one frames of two fingers mirrored about (640,360); the half gap grows
                // from 150 to 150 + d/2, so d = 120 ends at x = 430 and 850, and a negative d
                // pinches in.
                for (int i = 0; i <= 30; i++)
                {
                    float half = 150f + d * i / 60f;
                    Input.touches = new System.Collections.Generic.List<Touch> {
                        new Touch { fingerId = 0, position = new Vector2(640 - half, 360), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved },
                        new Touch { fingerId = 1, position = new Vector2(640 + half, 360), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved } };
                    Frames(1);
                }
                Input.touches.Clear();
                break;
            // Seconds become frames at 30 per second ("wait 1.5" is 45 frames), and the return
            // skips the three settling frames.
            case "wait": Frames((int)Math.Round(F(1) * 30)); return;
            case "show":
                GameObject g = Any(rest);
                Console.WriteLine(g == null ? "show: no " + rest : Describe(g, true));
                return;
            case "scene":
                foreach (GameObject o in Engine.All().Where(o => o.activeInHierarchy)) Console.WriteLine(Describe(o, false));
                return;
            default:
                if (w.Length < 2) { Console.WriteLine("unknown command: " + line); return; }
                // Any other line is "Object Method argument…": "Initialize IsSaveData 1" calls
                // IsSaveData("1"); the argument may be empty.
                Engine.SendMessage(w[0], w[1], rest.Substring(w[1].Length).Trim());
                break;
        }
        // Three frames after each acting command let the scene react before the next line is read.
        Frames(3);
    }

    static string Describe(GameObject g, bool full)
    {
        int depth = 0;
        // Counts ancestors; each one indents the line by two spaces in the "scene" listing.
        for (Transform p = g.transform.parent; p != null; p = p.parent) depth++;
        string parts = string.Join(", ", g.GetComponents<Component>().Where(c => !(c is Transform)));
        string text = new string(' ', 2 * depth) + g.name + " pos=" + g.transform.position + (parts.Length > 0 ? " [" + parts + "]" : "");
        if (!full) return text;
        // The full form drops the indent and adds the active state, rotation, scale and direct
        // children, marking children whose own activeSelf is false.
        return text.TrimStart() + " active=" + g.activeInHierarchy + " rot=" + g.transform.eulerAngles + " scale=" + g.transform.localScale
            + " children: " + string.Join(", ", g.transform.Cast<Transform>().Select(t => t.name + (t.gameObject.activeSelf ? "" : " (hidden)")));
    }
}
