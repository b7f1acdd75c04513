using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would: builds the scene, then reads commands from standard input, one a line,
/// and runs 30 frames a second of game time for them. See README.md for the options and commands.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        int width = 640;
        int height = 960;
        string prefs = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--prefs": prefs = args[i + 1]; break;
                case "--width": width = int.Parse(args[i + 1]); break;
                case "--height": height = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }

        Engine.Reset();
        Screen.SetResolution(width, height, true);
        if (prefs != null)
        {
            PlayerPrefs.UseFile(prefs);
        }
        GameScene.Build();
        Engine.RunFrame();

        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Run(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))) break;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
        Engine.Quit();
        Console.WriteLine("quit");
        return 0;
    }

    // Runs one command; false when it is quit.
    private static bool Run(string[] words)
    {
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "click": Engine.Click(Number(words, 1), Number(words, 2)); break;
            case "drag": Engine.Drag(Number(words, 1), Number(words, 2), Number(words, 3), Number(words, 4)); break;
            case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
            case "wait": Engine.Wait(Number(words, 1)); break;
            case "kill":
                ((GamePlayer)UnityEngine.Object.FindObjectOfType(typeof(GamePlayer))).KillPlayer(words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : "Splat!");
                Engine.RunFrame();
                break;
            case "screen": PrintScreen(Console.Out); break;
            case "quit": return false;
            default: Console.WriteLine("unknown command " + words[0] + " (click, drag, key, wait, screen, kill, quit)"); break;
        }
        return true;
    }

    private static float Number(string[] words, int index)
    {
        return float.Parse(words[index], CultureInfo.InvariantCulture);
    }

    // What the last frame drew: kind, the texture's or style's name, its text and its rect (x, y, width, height).
    public static void PrintScreen(TextWriter output)
    {
        output.WriteLine("screen " + Screen.width + "x" + Screen.height + ", " + GameData.GameState + ":");
        foreach (GUIDraw draw in Engine.Draws)
        {
            output.WriteLine("  " + draw);
        }
    }
}
