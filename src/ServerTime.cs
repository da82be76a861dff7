using System;

/// <summary>
/// The server's clock: local time plus the offset taken when the server's time is set.
/// </summary>
public class ServerTime
{
    private static ServerTime s_Instance;
    private TimeSpan m_Offset = TimeSpan.Zero;

    public static ServerTime Instance
    {
        get { return s_Instance ?? (s_Instance = new ServerTime()); }
    }

    public DateTime CurServerTime
    {
        get { return DateTime.Now + m_Offset; }
        set { m_Offset = value - DateTime.Now; }
    }
}
