using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Shared test setup: temp streaming/persistent paths, a fresh stand-in and singletons, the server stand-in on a
/// free port, and frames run until a condition holds. Make one per test (a field of the test class) and dispose it:
///     public class MyTests : IDisposable
///     {
///         TestEnv m_Env = new TestEnv();
///         public void Dispose() { m_Env.Dispose(); }
///     }
/// </summary>
public sealed class TestEnv : IDisposable
{
    string m_Root;
    string m_StreamingPath;

    public TestEnv()
    {
        m_Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        m_StreamingPath = Path.Combine(m_Root, "streaming");
        PersistentPath = Path.Combine(m_Root, "persistent");
        Directory.CreateDirectory(m_StreamingPath);
        Directory.CreateDirectory(PersistentPath);
        Application.streamingAssetsPath = m_StreamingPath;
        Application.persistentDataPath = PersistentPath;
        ResetGame();
    }

    public string PersistentPath { get; private set; }

    /// <summary>
    /// The server stand-in, once StartServer or StartGame has run.
    /// </summary>
    public GameServer Server { get; private set; }

    public GameServer StartServer()
    {
        Server = new GameServer("127.0.0.1", 0);
        Server.Start();
        return Server;
    }

    /// <summary>
    /// Starts as the host does: Server.ini points at the server stand-in, then the GameMain object is created.
    /// </summary>
    public GameMain StartGame()
    {
        if (Server == null)
        {
            StartServer();
        }

        return StartGame(Server.Port);
    }

    /// <summary>
    /// The same start against another listener on 127.0.0.1.
    /// </summary>
    public GameMain StartGame(int port)
    {
        File.WriteAllText(Path.Combine(m_StreamingPath, "Server.ini"), "[Server]\nIP=127.0.0.1\nPort=" + port + "\n");
        return new GameObject("GameMain").AddComponent<GameMain>();
    }

    /// <summary>
    /// Starts with the server stand-in keeping that player (server key/value pairs over its default player) and runs
    /// frames until his notice has made the main player.
    /// </summary>
    public GamePlayer StartGameAsPlayer(ulong roleId, params string[] attrs)
    {
        PlayerState player = (Server ?? StartServer()).GetState<PlayerState>();
        player.RoleId = roleId;
        for (int i = 0; i < attrs.Length; i += 2)
        {
            player.Attrs[attrs[i]] = attrs[i + 1];
        }

        StartGame();
        RunFramesUntil(() => GamePlayer.MainPlayer != null);
        return GamePlayer.MainPlayer;
    }

    /// <summary>
    /// Writes a static data table as StaticDataVisitor reads it.
    /// </summary>
    public void WriteStaticData<T>(List<T> rows)
    {
        string dir = Path.Combine(m_StreamingPath, "StaticData");
        Directory.CreateDirectory(dir);

        using (FileStream stream = File.Create(Path.Combine(dir, typeof(T).Name + ".bytes")))
        {
            Serializer.Serialize(stream, rows);
        }
    }

    /// <summary>
    /// Runs frames, sleeping briefly between them for the network threads, until the condition holds; false on timeout.
    /// </summary>
    public static bool RunFramesUntil(Func<bool> condition, double timeoutSeconds = 5)
    {
        var clock = Stopwatch.StartNew();

        while (!condition())
        {
            if (clock.Elapsed.TotalSeconds > timeoutSeconds)
            {
                return false;
            }

            StandIn.RunFrame();
            Thread.Sleep(5);
        }

        return true;
    }

    public void Dispose()
    {
        ResetGame();

        if (Server != null)
        {
            Server.Stop();
        }

        Directory.Delete(m_Root, true);
    }

    /// <summary>
    /// Destroys every object (GameMain disconnects), drops the lazy singletons (every static s_Instance), the event
    /// listeners and the waits.
    /// </summary>
    static void ResetGame()
    {
        StandIn.Reset();

        Assembly game = typeof(GameMain).Assembly;

        foreach (Type type in game.GetTypes())
        {
            FieldInfo instance = type.GetField("s_Instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

            if (instance != null && !instance.IsInitOnly && !type.ContainsGenericParameters)
            {
                instance.SetValue(null, null);
            }
        }

        ((Dictionary<string, Delegate>)typeof(Messenger).GetField("s_EventTable", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        ((List<Protocols.ProtoID>)typeof(NetWaitControl).GetField("s_WaitingIds", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
    }
}
