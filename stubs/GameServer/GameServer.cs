// Stands in for the game's server: a plain TCP listener that frames and decodes with the client's own
// Protocols classes, keeps a small state in memory and answers the requests the client code sends.
//
// To add a feature's service: write stubs/GameServer/<Feature>Service.cs holding
//     static class <Feature>Service
//     {
//         public static void Register(GameServer server)
//         {
//             server.OnConnect(session => session.Send(...));               // notices pushed on connect
//             server.Handle<SomeReq>(ProtoID.CMD_SOME_REQ, (session, req) => // a request and its reply
//             {
//                 var state = server.GetState<SomeState>();                 // the feature's state, one per server
//                 session.Send(new SomeRsp { ... });
//             });
//         }
//     }
// and add one `<Feature>Service.Register(this);` line in the constructor below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Protocols;

/// <summary>
/// The server stand-in: listener, framing, dispatch from request id to handler, state.
/// </summary>
public class GameServer
{
    TcpListener m_Listener;
    object m_Lock = new object();
    Dictionary<ProtoID, Action<ServerSession, ProtoBody>> m_Handlers = new Dictionary<ProtoID, Action<ServerSession, ProtoBody>>();
    List<Action<ServerSession>> m_ConnectHandlers = new List<Action<ServerSession>>();
    List<ServerSession> m_Sessions = new List<ServerSession>();
    Dictionary<Type, object> m_States = new Dictionary<Type, object>();

    public GameServer(string ip, int port)
    {
        m_Listener = new TcpListener(IPAddress.Parse(ip), port);

        PlayerService.Register(this);
        GuildWarService.Register(this);
        PlayerSettingService.Register(this);
        ActivityService.Register(this);
        GuildBossService.Register(this);
        GuildBossRewardService.Register(this);
    }

    /// <summary>
    /// The port listened on (the one chosen by the system when 0 was given).
    /// </summary>
    public int Port
    {
        get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
    }

    public void Handle<T>(ProtoID requestId, Action<ServerSession, T> handler) where T : ProtoBody
    {
        m_Handlers.Add(requestId, (session, body) => handler(session, (T)body));
    }

    public void OnConnect(Action<ServerSession> handler)
    {
        m_ConnectHandlers.Add(handler);
    }

    /// <summary>
    /// One state object of each type per server, made on first use.
    /// </summary>
    public T GetState<T>() where T : new()
    {
        lock (m_Lock)
        {
            object state;

            if (!m_States.TryGetValue(typeof(T), out state))
            {
                state = new T();
                m_States.Add(typeof(T), state);
            }

            return (T)state;
        }
    }

    public void Start()
    {
        m_Listener.Start();
        var acceptThread = new Thread(Accept);
        acceptThread.IsBackground = true;
        acceptThread.Start();
    }

    public void Stop()
    {
        m_Listener.Stop();

        lock (m_Lock)
        {
            foreach (ServerSession session in m_Sessions)
            {
                session.Close();
            }

            m_Sessions.Clear();
        }
    }

    /// <summary>
    /// Sends one message to every connected client.
    /// </summary>
    public void PushToAll(ProtoBody body)
    {
        lock (m_Lock)
        {
            foreach (ServerSession session in m_Sessions)
            {
                session.Send(body);
            }
        }
    }

    void Accept()
    {
        while (true)
        {
            TcpClient client;

            try
            {
                client = m_Listener.AcceptTcpClient();
            }
            catch (SocketException)
            {
                // The listener was stopped.
                return;
            }
            catch (InvalidOperationException)
            {
                // Stopped before accepting.
                return;
            }

            var session = new ServerSession(client);
            Console.WriteLine("GameServer: client connected");

            lock (m_Lock)
            {
                m_Sessions.Add(session);

                foreach (Action<ServerSession> handler in m_ConnectHandlers)
                {
                    handler(session);
                }
            }

            var receiveThread = new Thread(Receive);
            receiveThread.IsBackground = true;
            receiveThread.Start(session);
        }
    }

    void Receive(object sessionObject)
    {
        var session = (ServerSession)sessionObject;

        try
        {
            Protocol request;

            while ((request = Protocol.Read(session.Stream)) != null)
            {
                Console.WriteLine("GameServer: received " + request.ID);

                lock (m_Lock)
                {
                    Action<ServerSession, ProtoBody> handler;

                    if (m_Handlers.TryGetValue(request.ID, out handler))
                    {
                        handler(session, request.GetBody());
                    }
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }

        Console.WriteLine("GameServer: client disconnected");

        lock (m_Lock)
        {
            m_Sessions.Remove(session);
        }
    }
}
