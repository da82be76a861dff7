// Does Unity's part for the game scripts: sets the paths, creates the GameMain object and runs frames.
// Usage: dotnet run --project host -- [--data <streaming assets dir>] [--seconds <limit>]
using System;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string dataDir = "data";
        double seconds = 0;

        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data")
            {
                dataDir = args[i + 1];
            }
            else if (args[i] == "--seconds")
            {
                seconds = double.Parse(args[i + 1]);
            }
        }

        Application.streamingAssetsPath = Path.GetFullPath(dataDir);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "dance-game-persistent");
        Directory.CreateDirectory(Application.persistentDataPath);

        var stopped = false;
        Console.CancelKeyPress += (sender, e) =>
        {
            e.Cancel = true;
            stopped = true;
        };

        var gameMain = new GameObject("GameMain");
        gameMain.AddComponent<GameMain>();

        var clock = System.Diagnostics.Stopwatch.StartNew();

        while (!stopped && (seconds <= 0 || clock.Elapsed.TotalSeconds < seconds))
        {
            StandIn.RunFrame();
            Thread.Sleep(50);
        }

        // As Unity does on quit: GameMain.OnDestroy disconnects.
        UnityEngine.Object.Destroy(gameMain);
        StandIn.RunFrame();
        Debug.Log("Host stopped");
    }
}
