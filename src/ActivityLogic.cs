/*
 * Keeps the client's copy of three activities (total recharge, total consumption, total online) in
 * one ActivityData and tells the UI when it changes. Each state notice overwrites its activity's
 * id, progress and per-tier status list, then broadcasts that activity's L2U event. A successful
 * claim response is matched to an activity by id and marks one tier CLAIMED in the list already
 * held, then rebroadcasts that activity's state event so its panel redraws. Claims can only be
 * matched after a state notice has set the activity ids.
 */
using System.Collections.Generic;
using Protocols;

/// <summary>
/// The activities: their state notices and reward claims.
/// </summary>
public class ActivityLogic : LogicModule
{
    static ActivityLogic s_Instance;

    /// <summary>
    /// One ActivityData for the module's whole life; handlers write into its data objects rather
    /// than replacing them, so references the UI already holds see each update.
    /// </summary>
    readonly ActivityData m_ActivityData = new ActivityData();

    ActivityLogic()
    {
    }

    public static ActivityLogic Instance
    {
        get
        {
            return s_Instance ?? (s_Instance = new ActivityLogic());
        }
    }

    public ActivityData GetActivityData()
    {
        return m_ActivityData;
    }

    /// <summary>
    /// The claim response has no event of its own; it reuses the state events, so panels redraw
    /// through one path.
    /// </summary>
    public override void RegistLogicMsg()
    {
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_ACTIVITY_TotalRecharge_STATE_NTF, OnHandleTotalRechargeStateNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_ACTIVITY_TotalConsumption_STATE_NTF, OnHandleTotalConsumptionStateNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_ACTIVITY_TotalOnline_STATE_NTF, OnHandleTotalOnlineStateNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_ACTIVITY_CLAIM_REWARD_RSP, OnHandleClaimRewardRsp);
    }

    void OnHandleTotalRechargeStateNtf(Protocol protocol)
    {
        // A body of another type gives null, and the message is then dropped without any
        // broadcast.
        var ntf = protocol.GetBody() as PlayerActivityTotalRechargeStateNtf;

        if (ntf != null)
        {
            var data = m_ActivityData.TotalRechargeData;
            // This id also selects which tiers TotalRechargeStaticDataDic loads, but only on that
            // dictionary's first read, since it is cached afterwards.
            data.ActivityId = ntf.activityId;
            data.CurTotalRecharge = ntf.curTotalRecharge;
            // The list is kept as sent; SetClaimed indexes it by tier position, so it needs one
            // entry per tier in id order.
            data.TargetStatus = ntf.targetStatus;
            EventManager.BroadcastL2UEvent("L2U_PlayerActivityTotalRechargeStateNtf");
        }
    }

    void OnHandleTotalConsumptionStateNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as PlayerActivityTotalConsumptionStateNtf;

        if (ntf != null)
        {
            var data = m_ActivityData.TotalConsumptionData;
            data.ActivityId = ntf.activityId;
            data.CurTotalConsumption = ntf.curTotalConsumption;
            data.TargetStatus = ntf.targetStatus;
            EventManager.BroadcastL2UEvent("L2U_PlayerActivityTotalConsumptionStateNtf");
        }
    }

    void OnHandleTotalOnlineStateNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as PlayerActivityTotalOnlineStateNtf;

        if (ntf != null)
        {
            var data = m_ActivityData.TotalOnlineData;
            data.ActivityId = ntf.activityId;
            // Only the online activity carries an opening flag.
            data.IsOpening = ntf.isOpening;
            data.CurTotalOnlineSeconds = ntf.curTotalOnlineSeconds;
            data.TargetStatus = ntf.targetStatus;
            EventManager.BroadcastL2UEvent("L2U_PlayerActivityTotalOnlineStateNtf");
        }
    }

    /// <summary>
    /// A claimed tier turns CLAIMED in the activity it belongs to, and that activity's panel hears of it.
    /// </summary>
    void OnHandleClaimRewardRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as PlayerActivityClaimRewardRsp;

        if (rsp != null)
        {
            if (rsp.errCode != Error.ErrorID.ERROR_SUCCESS)
            {
                // A failed claim shows the tip text looked up by the error code's name and changes
                // no status.
                CommonUI.Instance.TipsBox.ShowOKTipsBox(new TipsBoxContent(SystemTips.GetTipsContent(rsp.errCode.ToString()), string.Empty), null);
            }
            else if (rsp.activityId == m_ActivityData.TotalRechargeData.ActivityId)
            {
                // Activities are tried as recharge, consumption, online; a response whose id
                // matches none of them changes nothing and broadcasts nothing.
                SetClaimed(m_ActivityData.TotalRechargeData.TargetStatus, m_ActivityData.TotalRechargeStaticDataDic.Keys, rsp.targetId);
                EventManager.BroadcastL2UEvent("L2U_PlayerActivityTotalRechargeStateNtf");
            }
            else if (rsp.activityId == m_ActivityData.TotalConsumptionData.ActivityId)
            {
                SetClaimed(m_ActivityData.TotalConsumptionData.TargetStatus, m_ActivityData.TotalConsumptionStaticDataDic.Keys, rsp.targetId);
                EventManager.BroadcastL2UEvent("L2U_PlayerActivityTotalConsumptionStateNtf");
            }
            else if (rsp.activityId == m_ActivityData.TotalOnlineData.ActivityId)
            {
                SetClaimed(m_ActivityData.TotalOnlineData.TargetStatus, m_ActivityData.TotalOnlineDataDic.Keys, rsp.targetId);
                EventManager.BroadcastL2UEvent("L2U_PlayerActivityTotalOnlineStateNtf");
            }
        }
    }

    /// <summary>
    /// Statuses follow the tiers' order, so the tier's place among the ids is its status's index.
    /// </summary>
    static void SetClaimed(List<ACTIVITY_TARGET_STATUS_TYPE> targetStatus, IEnumerable<int> tierIds, int targetId)
    {
        // Example: tier ids 101, 102, 105 and targetId 105 reach index 2, so targetStatus[2]
        // becomes CLAIMED; an unknown targetId leaves the list untouched, and a list shorter than
        // the tiers throws ArgumentOutOfRangeException.
        var index = 0;
        foreach (var id in tierIds)
        {
            if (id == targetId)
            {
                targetStatus[index] = ACTIVITY_TARGET_STATUS_TYPE.CLAIMED;
                // Dictionary keys are unique, so at most one tier can match.
                return;
            }
            ++index;
        }
    }
}
