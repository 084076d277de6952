using System;
using System.Globalization;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// The host's part: starts the game at scene 0, reads commands from standard input, one a line,
/// and prints the screen as text. Settings come from the environment (see README.md).
/// </summary>
public static class Program
{
    /// <summary>Reads the settings and loads scene 0.</summary>
    public static void Start()
    {
        PlayerPrefs.Load(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt");
        string seed = Environment.GetEnvironmentVariable("GAME_SEED");
        if (!string.IsNullOrEmpty(seed)) UnityEngine.Random.InitState(int.Parse(seed));
        Scenes.Register();
        Host.LoadLevel(0);
    }

    /// <summary>Runs one command; false when it is not understood.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "frames": Run(int.Parse(rest)); return true;
            case "wait": Run((int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / Time.FrameStep), true); return true;
            case "click":
                string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                GUI.Click(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                Run(1);
                return true;
            case "tap":
                if (!Host.Tap(rest)) Host.Output("No object named " + rest + ".");
                Run(1);
                return true;
            case "type":
                if (!GUI.Type(rest)) Host.Output("No text field has the focus.");
                Run(1);
                return true;
            case "key":
                if (rest != "escape") return false;
                Input.PressEscape();
                Run(1);
                return true;
            case "show": Host.Output(Host.Show()); return true;
        }
        return false;
    }

    /// <summary>Runs frames; paced, they take real time too, so that other processes can answer meanwhile.</summary>
    static void Run(int frames, bool paced = false)
    {
        Stopwatch clock = Stopwatch.StartNew();
        for (int i = 0; i < frames && !Host.quitting; i++)
        {
            Host.Frame();
            int due = (int)((i + 1) * Time.FrameStep * 1000 - clock.ElapsedMilliseconds);
            if (paced && due > 0) Thread.Sleep(due);
        }
    }

    public static int Main()
    {
        Start();
        Host.Frame();
        string line;
        while (!Host.quitting && (line = Console.In.ReadLine()) != null)
        {
            try
            {
                if (!Command(line)) Console.WriteLine("Commands: frames N, wait S, click X Y, tap NAME, type TEXT, key escape, show");
            }
            catch (FormatException)
            {
                Console.WriteLine("Commands: frames N, wait S, click X Y, tap NAME, type TEXT, key escape, show");
            }
        }
        if (Host.quitting) Console.WriteLine("The game has quit.");
        PlayerPrefs.Save();
        return 0;
    }
}
