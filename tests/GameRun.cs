/*
 * Runs the example as its own dotnet process, writes commands to its standard input and gathers
 * what it prints. Each instance makes a fresh temporary folder that is both the working directory
 * and the home of the prefs file, so several Play calls on one instance share saved preferences
 * while separate instances do not. Start sets the prefs path and a default seed before the
 * caller's settings, and either can be replaced. Finish reads both output streams at once and
 * turns any error output into an exception; Dispose removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

/// <summary>Runs the example as a user would: a process of its own, commands on standard input, the screen on standard output.</summary>
public sealed class GameRun : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "card29-" + Guid.NewGuid().ToString("N"));
    public string Prefs { get { return Path.Combine(Folder, "prefs.txt"); } }

    public GameRun() { Directory.CreateDirectory(Folder); }

    /// <summary>Starts the game, gives it the commands and returns all it printed once it ends.</summary>
    public string Play(string commands, params (string, string)[] settings)
    {
        using (Process p = Start(settings))
        {
            p.StandardInput.Write(commands.Replace("; ", "\n").Replace(";", "\n") + "\n");
            p.StandardInput.Close();
            return Finish(p);
        }
    }

    public Process Start(params (string, string)[] settings)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
            WorkingDirectory = Folder
        };
        info.Environment["GAME_PREFS"] = Prefs;
        info.Environment["GAME_SEED"] = "1";
        // Applied last, so a setting such as ("GAME_SEED", "4") replaces the default seed of 1.
        foreach ((string key, string value) in settings) info.Environment[key] = value;
        return Process.Start(info);
    }

    public static string Finish(Process p)
    {
        Task<string> output = p.StandardOutput.ReadToEndAsync();
        Task<string> errors = p.StandardError.ReadToEndAsync();
        if (!p.WaitForExit(120000)) { p.Kill(true); throw new TimeoutException("the game did not end"); }
        string text = output.Result + errors.Result;
        if (errors.Result.Length > 0) throw new Exception(text);
        return text;
    }

    public void Dispose()
    {
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
