using System;

/// <summary>
/// The server's clock: no message sets it, so it is the local time.
/// </summary>
public class ServerTime
{
    private static ServerTime s_Instance;

    public static ServerTime Instance
    {
        get { return s_Instance ?? (s_Instance = new ServerTime()); }
    }

    public DateTime CurServerTime
    {
        get { return DateTime.Now; }
    }
}
