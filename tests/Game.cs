using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Runs the player, as a user starts it, on a typed script, with its own saved progress.
public class Game
{
    public readonly string prefs = Path.Combine(Path.GetTempPath(), "drift-" + Guid.NewGuid().ToString("N") + ".prefs");

    public Game(params string[] saved)
    {
        File.WriteAllLines(prefs, saved);
    }

    // Everything the player printed, and the screens that `screen` printed, in order.
    public string output;
    public List<string> screens;

    public Game Play(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"");
        start.RedirectStandardInput = start.RedirectStandardOutput = start.RedirectStandardError = true;
        start.Environment["PLAYERPREFS_FILE"] = prefs;
        using (Process p = Process.Start(start))
        {
            p.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            p.StandardInput.Close();
            System.Threading.Tasks.Task<string> errors = p.StandardError.ReadToEndAsync();
            output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.DoesNotContain("ERROR", errors.Result);
        }
        screens = output.Split(new string[] { "> screen\n" }, StringSplitOptions.None).Skip(1)
            .Select(s => s.Substring(0, s.IndexOf("\n> ") < 0 ? s.Length : s.IndexOf("\n> "))).ToList();
        return this;
    }

    public string Screen(int i) { return screens[i < 0 ? screens.Count + i : i]; }
    public string Last { get { return Screen(-1); } }

    public string Saved(string key)
    {
        foreach (string line in File.ReadAllLines(prefs))
            if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
        return null;
    }

    // The first line of a screen that starts with the text (after the indent).
    public static string Line(string screen, string start)
    {
        return screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(start));
    }
}
