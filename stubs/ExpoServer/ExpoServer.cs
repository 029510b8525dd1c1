// Stand-in for the exhibit server (not on these machines): every address of UrlPath over state held
// in memory, seeded from content/expo.json, and the content files (asset trees, blank PNG images, a
// silent WAV, a placeholder video). Runs alone (`--port N`) or in-process.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class ExpoServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly object gate = new object();
    readonly string content;
    readonly JsonObject seed;
    readonly Dictionary<string, JsonObject> visitors = new Dictionary<string, JsonObject>();
    readonly List<(string to, string from, string type)> actions = new List<(string, string, string)>();
    public string BaseUrl { get; }

    public ExpoServer(int port = 0)
    {
        content = Path.Combine(AppContext.BaseDirectory, "content");
        seed = JsonNode.Parse(System.IO.File.ReadAllText(Path.Combine(content, "expo.json"))).AsObject();
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        BaseUrl = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(BaseUrl + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 1 && args[0] == "--port" ? int.Parse(args[1]) : 8080;
        using var server = new ExpoServer(port);
        Console.WriteLine("expo server: " + server.BaseUrl);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Dispose() => listener.Close();

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); } catch (Exception) { return; }
            int status = 200;
            byte[] body;
            try
            {
                lock (gate) body = Handle(ctx.Request);
                if (body == null) { status = 404; body = Encoding.UTF8.GetBytes("not found"); }
            }
            catch (Exception e) { status = 400; body = Encoding.UTF8.GetBytes(e.Message); }
            ctx.Response.StatusCode = status;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
    }

    JsonObject Expo(string id) => seed["expos"][id]?.AsObject() ?? throw new ArgumentException("unknown expo " + id);
    static byte[] Json(JsonNode n) => Encoding.UTF8.GetBytes(n.ToJsonString());
    static JsonNode Id(string id) => long.TryParse(id, out long n) ? JsonValue.Create(n) : JsonValue.Create(id);

    byte[] Handle(HttpListenerRequest req)
    {
        string path = req.Url.AbsolutePath;
        NameValueCollection q = req.QueryString;
        if (req.HttpMethod == "POST")
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
                q = new NameValueCollection(q) { System.Web.HttpUtility.ParseQueryString(reader.ReadToEnd()) };
        if (path.StartsWith("/files/")) return Content(path.Substring(7).Split('/'));
        switch (path.Substring(path.LastIndexOf('/') + 1))
        {
            case "readExpomodel": return Json(Basis(q["expoId"]));
            case "readExpomodelPosition": return Json(seed["layouts"][q["infoid"]] ?? throw new ArgumentException("unknown infoid"));
            case "readExpoArrays": return Json(Arrays(q["expoId"], q["urltype"]));
            case "readArtworkBase64":
                if (seed["artworks"][q["artworkId"]] == null) return null;
                return Json(new JsonObject { ["url"] = BaseUrl + "/files/artworks/" + q["artworkId"] + ".png", ["artworkid"] = q["artworkId"] });
            case "readExpoChatroomsid":
                return Json(new JsonObject { ["object"] = new JsonObject { ["chatroomId"] = "room-" + q["expoId"] + "-" + q["type"], ["expoId"] = q["expoId"] } });
            case "loginExpoUserPosition": return Json(new JsonObject { ["userposition"] = new JsonObject { ["linenumber"] = Visitor(q)["linenumber"].GetValue<long>() } });
            case "updateExpoUserPosition":
                JsonObject me = Visitor(q);
                me["position"] = q["position"];
                var others = visitors.Values.Where(v => v != me && v["expoId"].GetValue<string>() == q["expoId"]).Select(v => v.DeepClone());
                return Json(new JsonObject { ["object"] = new JsonArray(others.ToArray()) });
            case "logoutExpoUserPosition":
                visitors.Remove(q["userId"]);
                return Json(new JsonObject { ["result"] = "ok" });
            case "sendExpoUserAction":
                actions.Add((q["receiveuserId"], q["senduserId"], q["type"]));
                return Json(new JsonObject { ["result"] = "ok" });
            case "receiveExpoUserAction":
                var mine = actions.Where(a => a.to == q["receiveuserId"]).ToList();
                actions.RemoveAll(a => a.to == q["receiveuserId"]);
                return Json(new JsonObject { ["object"] = new JsonArray(mine.Select(a => (JsonNode)new JsonObject { ["senduserId"] = Id(a.from), ["type"] = Id(a.type) }).ToArray()) });
            case "updateExpoModelPosition":
                JsonNode layout = JsonNode.Parse(q["json"]);
                if (layout?["expoPosition"] == null || layout["furniturePosition"] == null) throw new ArgumentException("layout lacks expoPosition or furniturePosition");
                seed["layouts"][q["infoid"] ?? throw new ArgumentException("no infoid")] = layout;
                return Json(new JsonObject { ["result"] = "ok" });
            case "updateExpoFrameIds": return Spots(q["expoId"], "frames", q["frameIds"], id => seed["frames"][id] != null);
            case "updateExpoArtworkIds": return Spots(q["expoId"], "artworks", q["artworkIds"], id => id == "" || seed["artworks"][id] != null);
        }
        return null;
    }

    JsonObject Visitor(NameValueCollection q)
    {
        string id = q["userId"] ?? throw new ArgumentException("no userId");
        if (!visitors.TryGetValue(id, out JsonObject v))
        {
            long line = 1 + visitors.Values.Count(o => o["expoId"].GetValue<string>() == q["expoId"]) / 20;
            visitors[id] = v = new JsonObject { ["userId"] = Id(id), ["linenumber"] = line, ["position"] = "" };
        }
        v["expoId"] = q["expoId"];
        return v;
    }

    JsonObject Basis(string expoId)
    {
        JsonObject expo = Expo(expoId), basis = new JsonObject { ["id"] = expo["infoid"].GetValue<long>(), ["expoId"] = expoId };
        string files = BaseUrl + "/files/";
        foreach (string t in new[] { "android", "ios", "web" })
        {
            basis[t + "url"] = files + "model/" + expo["model"] + ".assetbundle";
            basis[t + "PhotoFrameUrl"] = files + t + "/frame";
            basis[t + "FurnitureUrl"] = files + t + "/furniture";
        }
        basis["floorurl"] = files + "floor";
        basis["wallpaperurl"] = files + "wall";
        basis["url"] = files + "texture";
        basis["backMusicUrl"] = files + "music/" + expo["music"] + ".wav";
        return basis;
    }

    /// <summary>One entry a spot; a spot with no artwork is an entry of "null" texts.</summary>
    JsonObject Arrays(string expoId, string terrace)
    {
        JsonObject expo = Expo(expoId);
        var list = new JsonArray();
        for (int i = 0; i < expo["artworks"].AsArray().Count; i++)
        {
            string art = expo["artworks"][i].GetValue<string>(), frame = expo["frames"][i].GetValue<string>();
            JsonNode a = seed["artworks"][art];
            if (a == null)
            {
                list.Add(new JsonObject { ["frameid"] = "null", ["url"] = "null", ["urlAngle"] = "null", ["artworkid"] = "null", ["urlArtwork"] = "null", ["artworkType"] = "null", ["artworkdesc"] = new JsonObject { ["authorization"] = "0" } });
                continue;
            }
            string folder = BaseUrl + "/files/" + terrace + "/frame/" + seed["frames"][frame] + "/" + seed["frames"][frame];
            string type = a["type"].GetValue<string>();
            list.Add(new JsonObject
            {
                ["frameid"] = frame, ["url"] = folder + ".assetbundle", ["urlAngle"] = folder + "_Angle.assetbundle",
                ["artworkid"] = art, ["urlArtwork"] = BaseUrl + "/files/artworks/" + art + (type == "video" ? ".mp4" : ".png"),
                ["artworkType"] = type, ["artworkdesc"] = new JsonObject { ["authorization"] = a["authorization"].GetValue<string>() }
            });
        }
        return new JsonObject { ["object"] = list };
    }

    byte[] Spots(string expoId, string key, string ids, Func<string, bool> known)
    {
        JsonObject expo = Expo(expoId);
        string[] list = (ids ?? throw new ArgumentException("no " + key)).Split(',');
        if (list.Length != expo[key].AsArray().Count) throw new ArgumentException(key + ": " + list.Length + " ids for " + expo[key].AsArray().Count + " spots");
        string unknown = list.FirstOrDefault(id => !known(id));
        if (unknown != null) throw new ArgumentException(key + ": unknown id " + unknown);
        expo[key] = new JsonArray(list.Select(id => (JsonNode)id).ToArray());
        return Json(new JsonObject { ["result"] = "ok" });
    }

    /// <summary>Asset trees by name; images as blank PNGs of the sizes the content names.</summary>
    byte[] Content(string[] parts)
    {
        string file = parts[parts.Length - 1], name = Path.GetFileNameWithoutExtension(file), ext = Path.GetExtension(file);
        string key = parts[parts.Length - 2] + "/" + name;
        if (ext == ".assetbundle")
        {
            string tree = Path.Combine(content, "bundles", name + ".json");
            return System.IO.File.Exists(tree) ? System.IO.File.ReadAllBytes(tree) : null;
        }
        if (ext == ".wav" && seed["music"][name] != null) return Wav();
        if (ext == ".mp4" && seed["artworks"][name]?["type"]?.GetValue<string>() == "video") return Encoding.ASCII.GetBytes("blank video " + name);
        JsonNode size = seed["images"][key];
        return size == null ? null : Png(size[0].GetValue<int>(), size[1].GetValue<int>());
    }

    static byte[] Png(int width, int height)
    {
        var raw = new MemoryStream();
        using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
        {
            byte[] row = new byte[1 + width];
            for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
        }
        var png = new MemoryStream();
        png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
        Chunk(png, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 0, 0, 0, 0 }).ToArray());
        Chunk(png, "IDAT", raw.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static void Chunk(Stream s, string type, byte[] data)
    {
        byte[] head = Encoding.ASCII.GetBytes(type);
        s.Write(Be(data.Length));
        s.Write(head);
        s.Write(data);
        s.Write(Be((int)Crc(head.Concat(data))));
    }

    static uint Crc(IEnumerable<byte> bytes)
    {
        uint c = 0xFFFFFFFF;
        foreach (byte b in bytes)
        {
            c ^= b;
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
        }
        return c ^ 0xFFFFFFFF;
    }

    static byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

    /// <summary>One second of silence, 8 kHz 16-bit mono.</summary>
    static byte[] Wav()
    {
        int n = 16000;
        var s = new MemoryStream();
        var w = new BinaryWriter(s);
        w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + n); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
        w.Write(Encoding.ASCII.GetBytes("data")); w.Write(n); w.Write(new byte[n]);
        return s.ToArray();
    }
}
