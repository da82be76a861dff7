using System.Collections.Generic;
using Protocols;

/// <summary>
/// The player's state in the total-online activity, as the server last sent it.
/// </summary>
public class TotalOnlineData
{
    public int ActivityId { get; set; }

    public bool IsOpening { get; set; }

    /// <summary>
    /// Seconds online so far; the online panel writes back what it counted.
    /// </summary>
    public int CurTotalOnlineSeconds { get; set; }

    /// <summary>
    /// Each tier's status, in tier order; null until the first notice.
    /// </summary>
    public List<ACTIVITY_TARGET_STATUS_TYPE> TargetStatus { get; set; }
}
