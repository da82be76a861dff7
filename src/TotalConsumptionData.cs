using System.Collections.Generic;
using Protocols;

/// <summary>
/// The player's state in the total-consumption activity, as the server last sent it.
/// </summary>
public class TotalConsumptionData
{
    public int ActivityId { get; set; }

    public int CurTotalConsumption { get; set; }

    /// <summary>
    /// Each tier's status, in tier order; null until the first notice.
    /// </summary>
    public List<ACTIVITY_TARGET_STATUS_TYPE> TargetStatus { get; set; }
}
