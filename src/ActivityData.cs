using System;
using System.Collections.Generic;
using StaticData;

/// <summary>
/// The activities' static rows and the player's state in each.
/// </summary>
public class ActivityData
{
    SortedDictionary<int, TotalRechargeConf> m_TotalRechargeStaticDataDic;
    SortedDictionary<int, TotalConsumptionConf> m_TotalConsumptionStaticDataDic;
    SortedDictionary<int, TotalOnlineConf> m_TotalOnlineDataDic;

    public ActivityData()
    {
        TotalRechargeData = new TotalRechargeData();
        TotalConsumptionData = new TotalConsumptionData();
        TotalOnlineData = new TotalOnlineData();
    }

    public TotalRechargeData TotalRechargeData { get; private set; }

    public TotalConsumptionData TotalConsumptionData { get; private set; }

    public TotalOnlineData TotalOnlineData { get; private set; }

    public ActivityConf GetActivityStaticDataById(int activityId)
    {
        return StaticDataVisitor.Instance.GetDataById<ActivityConf>(activityId);
    }

    /// <summary>
    /// The tiers of the recharge activity its notice names, by id, which is tier order.
    /// </summary>
    public SortedDictionary<int, TotalRechargeConf> TotalRechargeStaticDataDic
    {
        get { return m_TotalRechargeStaticDataDic ?? (m_TotalRechargeStaticDataDic = LoadTiers<TotalRechargeConf>(conf => conf.Id, conf => conf.ActivityId == TotalRechargeData.ActivityId)); }
    }

    /// <summary>
    /// The tiers of the consumption activity its notice names, by id, which is tier order.
    /// </summary>
    public SortedDictionary<int, TotalConsumptionConf> TotalConsumptionStaticDataDic
    {
        get { return m_TotalConsumptionStaticDataDic ?? (m_TotalConsumptionStaticDataDic = LoadTiers<TotalConsumptionConf>(conf => conf.Id, conf => conf.ActivityId == TotalConsumptionData.ActivityId)); }
    }

    /// <summary>
    /// The tiers of the online activity its notice names, by id, which is tier order.
    /// </summary>
    public SortedDictionary<int, TotalOnlineConf> TotalOnlineDataDic
    {
        get { return m_TotalOnlineDataDic ?? (m_TotalOnlineDataDic = LoadTiers<TotalOnlineConf>(conf => conf.Id, conf => conf.ActivityId == TotalOnlineData.ActivityId)); }
    }

    static SortedDictionary<int, T> LoadTiers<T>(Func<T, int> getId, Func<T, bool> isOwn) where T : class
    {
        var dic = new SortedDictionary<int, T>();
        foreach (T conf in StaticDataVisitor.Instance.GetDataEnumerator<T>())
        {
            if (isOwn(conf))
            {
                dic.Add(getId(conf), conf);
            }
        }
        return dic;
    }
}
