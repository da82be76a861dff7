using System.Collections.Generic;
using System.Net;
using Network;
using Protocols;
using UnityEngine;

/// <summary>
/// The client's one connection: sends requests and hands each received message to the processer attached for its id.
/// </summary>
public static class ClientNet
{
    static SessionManager s_Session = new SessionManager();
    static Dictionary<ushort, NetMsgProcesser> s_Processers = new Dictionary<ushort, NetMsgProcesser>();

    public static void Connect(string ip, int port)
    {
        s_Session.Connect(new IPEndPoint(IPAddress.Parse(ip), port));
        Debug.Log("Connected to " + ip + ":" + port);
    }

    public static void Disconnect()
    {
        s_Session.Disconnect(s_Session.SessionId);
    }

    public static void SendMessage(ProtoBody body)
    {
        s_Session.SendMessage(s_Session.SessionId, body);
    }

    /// <summary>
    /// One processer per id: attaching again replaces it.
    /// </summary>
    public static void AttachMsgProcesser(ushort protoId, NetMsgProcesser processer)
    {
        s_Processers[protoId] = processer;
    }

    /// <summary>
    /// Called once a frame on the main thread: dispatches every message received since the last frame; once the
    /// line is closed, nothing more arrives and every wait ends.
    /// </summary>
    public static void Update()
    {
        uint sessionId;
        Protocol proto;

        while ((proto = s_Session.GetMessage(out sessionId)) != null)
        {
            Debug.Log("Received " + proto.ID);
            NetWaitControl.StopWaiting(proto.ID);

            NetMsgProcesser processer;

            if (s_Processers.TryGetValue((ushort)proto.ID, out processer))
            {
                processer(proto);
            }
        }

        if (!s_Session.IsConnected)
        {
            NetWaitControl.StopAllWaiting();
        }
    }
}
