// The start: the engine's part. Sets where the data, the saved preferences and the device id come
// from, registers the scenes, loads the first one and runs the player loop on standard input.
//
//   Start [--debug] [--testmain] [--prefs <dir>] [--device <id>]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        string repo = FindRepo(Directory.GetCurrentDirectory()) ?? FindRepo(AppContext.BaseDirectory);
        if (repo == null)
        {
            Console.Error.WriteLine("start: no Game.csproj above " + Directory.GetCurrentDirectory());
            return 1;
        }
        string prefs = Path.Combine(repo, ".prefs");
        string device = "device-" + Environment.MachineName;
        string first = Scenes.Loading;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--debug": AppConst.isDebug = true; break;
                case "--testmain": first = Scenes.Demo; break;
                case "--prefs" when i + 1 < args.Length: prefs = Path.GetFullPath(args[++i]); break;
                case "--device" when i + 1 < args.Length: device = args[++i]; break;
                default:
                    Console.Error.WriteLine("usage: start [--debug] [--testmain] [--prefs <dir>] [--device <id>]");
                    return 2;
            }
        }

        // Before anything reads PathUtils, which keeps the streaming assets path from the first use.
        Application.dataPath = Path.Combine(repo, "Assets");
        PlayerPrefs.Folder = prefs;
        SystemInfo.deviceUniqueIdentifier = device;

        Scenes.Register();
        SceneManager.LoadScene(first);
        new PlayerLoop().Run(Console.In, Console.Out, realTime: true);
        // The socket's threads must not keep the program alive once the loop has quit.
        Environment.Exit(0);
        return 0;
    }

    /// <summary>The folder holding Game.csproj (and Assets), from dir upward, or null.</summary>
    static string FindRepo(string dir)
    {
        for (; dir != null; dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, "Game.csproj"))) return dir;
        return null;
    }
}
