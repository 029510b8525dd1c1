using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;

/// <summary>Runs the example, the host's part, on typed commands and returns what it printed.</summary>
public static class Hall
{
    /// <summary>
    /// Commands are separated by "; ". Each further step's action runs once the commands before it
    /// are done, then its commands are sent.
    /// </summary>
    public static string Run(string commands, string args = "", params (Action action, string commands)[] steps) => Run(commands, args, null, steps);

    /// <summary>The same on a device of the given locale (LC_ALL, e.g. de_DE.UTF-8).</summary>
    public static string Run(string commands, string args, string locale, params (Action action, string commands)[] steps)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") + " " + args)
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
        };
        if (locale != null) start.Environment["LC_ALL"] = locale;
        var output = new StringBuilder();
        using Process p = Process.Start(start);
        p.OutputDataReceived += (s, e) => { lock (output) output.Append(e.Data).Append('\n'); };
        p.ErrorDataReceived += (s, e) => { lock (output) output.Append(e.Data).Append('\n'); };
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        p.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
        for (int n = 0; n < steps.Length; n++)
        {
            p.StandardInput.Write("show step" + n + "\n");
            p.StandardInput.Flush();
            for (int i = 0; i < 600 && !Text(output).Contains("show: no step" + n); i++) Thread.Sleep(100);
            steps[n].action();
            p.StandardInput.Write(steps[n].commands.Replace("; ", "\n") + "\n");
        }
        p.StandardInput.Write("quit\n");
        p.StandardInput.Close();
        p.WaitForExit();
        return Text(output);
    }

    static string Text(StringBuilder b) { lock (b) return b.ToString(); }

    static readonly HttpClient client = new HttpClient();

    /// <summary>A call to the server stand-in: GET, or POST with the form, as the save sends one.</summary>
    public static string Call(ExpoServer server, string call, string form = null)
    {
        string url = server.BaseUrl + "/d/expomodel/" + call;
        if (form == null) return client.GetStringAsync(url).Result;
        HttpResponseMessage r = client.PostAsync(url, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
        return r.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
    }

    /// <summary>The first line that `show` printed for the object.</summary>
    public static string Shown(string output, string name) =>
        output.Split('\n').FirstOrDefault(l => l.StartsWith(name + " pos=")) ?? "";

    /// <summary>What the first such command and those after it printed; empty when it was not given.</summary>
    public static string After(string output, string command) =>
        output.IndexOf("> " + command) is int i && i >= 0 ? output.Substring(i) : string.Empty;
}
