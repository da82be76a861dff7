using System.Collections.Generic;
using Protocols;

/// <summary>
/// Waits for replies: waiting lasts until each id started arrives.
/// </summary>
public static class NetWaitControl
{
    static List<ProtoID> s_WaitingIds = new List<ProtoID>();

    public static bool IsWaiting
    {
        get { return s_WaitingIds.Count > 0; }
    }

    public static void StartWaiting(ProtoID id)
    {
        s_WaitingIds.Add(id);
    }

    public static void StartWaiting(ProtoID[] ids)
    {
        s_WaitingIds.AddRange(ids);
    }

    /// <summary>
    /// ClientNet calls this for each message received.
    /// </summary>
    public static void StopWaiting(ProtoID id)
    {
        s_WaitingIds.Remove(id);
    }

    /// <summary>
    /// ClientNet calls this once the line is closed: no reply can come.
    /// </summary>
    public static void StopAllWaiting()
    {
        s_WaitingIds.Clear();
    }
}
