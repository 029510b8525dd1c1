using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Runs the example, the host's part, on typed commands and returns what it printed.</summary>
public static class Hall
{
    public static string Run(string commands, string args = "")
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll") + " " + args)
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
        };
        using Process p = Process.Start(start);
        p.StandardInput.Write(commands.Replace("; ", "\n") + "\nquit\n");
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    /// <summary>The first line that `show` printed for the object.</summary>
    public static string Shown(string output, string name) =>
        output.Split('\n').FirstOrDefault(l => l.StartsWith(name + " pos=")) ?? "";

    /// <summary>What the commands after the marker printed.</summary>
    public static string After(string output, string command) =>
        output.Substring(output.IndexOf("> " + command) is int i && i >= 0 ? i : 0);
}
