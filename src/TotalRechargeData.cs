using System.Collections.Generic;
using Protocols;
using StaticData;

/// <summary>
/// The player's state in the total-recharge activity, as the server last sent it.
/// </summary>
public class TotalRechargeData
{
    public int ActivityId { get; set; }

    public int CurTotalRecharge { get; set; }

    /// <summary>
    /// Each tier's status, in tier order; null until the first notice.
    /// </summary>
    public List<ACTIVITY_TARGET_STATUS_TYPE> TargetStatus { get; set; }

    /// <summary>
    /// The amount of the top tier.
    /// </summary>
    public int GetMaxLevelRecharge()
    {
        var max = 0;
        foreach (TotalRechargeConf conf in ActivityLogic.Instance.GetActivityData().TotalRechargeStaticDataDic.Values)
        {
            if (conf.TotalRecharge > max)
                max = conf.TotalRecharge;
        }
        return max;
    }
}
