// Stands in for the game's server: the activities (total recharge, consumption and online), the player's
// achievements and guild applications. The state notices and the achievement list are pushed when a client
// connects; claims and the online panel's open request are answered from the state.
using System;
using System.Collections.Generic;
using Protocols;

/// <summary>
/// One tiered activity as the server keeps it: the player's total and each tier's target, in tier order.
/// </summary>
public class ActivityTiers
{
    public int ActivityId;
    public bool IsOpening = true;
    /// <summary>
    /// Recharged or spent amount, or seconds online.
    /// </summary>
    public int Total;
    /// <summary>
    /// For the online activity, when the player connected: the seconds since count on top of Total.
    /// </summary>
    public DateTime? ConnectedAt;
    /// <summary>
    /// Tier id to the total it needs (seconds for the online activity).
    /// </summary>
    public SortedDictionary<int, int> Targets = new SortedDictionary<int, int>();
    public HashSet<int> Claimed = new HashSet<int>();

    public int CurrentTotal
    {
        get { return Total + (ConnectedAt.HasValue ? (int)(DateTime.UtcNow - ConnectedAt.Value).TotalSeconds : 0); }
    }

    /// <summary>
    /// A target not held is not completed.
    /// </summary>
    public ACTIVITY_TARGET_STATUS_TYPE GetStatus(int targetId)
    {
        int target;

        if (!IsOpening)
            return ACTIVITY_TARGET_STATUS_TYPE.UNOPENED;
        if (Claimed.Contains(targetId))
            return ACTIVITY_TARGET_STATUS_TYPE.CLAIMED;
        return Targets.TryGetValue(targetId, out target) && CurrentTotal >= target ? ACTIVITY_TARGET_STATUS_TYPE.COMPLETED : ACTIVITY_TARGET_STATUS_TYPE.NOTCOMPLETED;
    }

    public List<ACTIVITY_TARGET_STATUS_TYPE> GetStatuses()
    {
        var statuses = new List<ACTIVITY_TARGET_STATUS_TYPE>();
        foreach (int targetId in Targets.Keys)
        {
            statuses.Add(GetStatus(targetId));
        }
        return statuses;
    }
}

/// <summary>
/// The player's activities, achievements and guild applications as the server keeps them.
/// </summary>
public class ActivityState
{
    public ActivityTiers Recharge = new ActivityTiers { ActivityId = 1 };
    public ActivityTiers Consumption = new ActivityTiers { ActivityId = 2 };
    public ActivityTiers Online = new ActivityTiers { ActivityId = 3 };
    public List<AchievementItem> Achievements = new List<AchievementItem>();
    public HashSet<uint> AppliedGuilds = new HashSet<uint>();
}

static class ActivityService
{
    public static void Register(GameServer server)
    {
        server.OnConnect(session =>
        {
            var state = server.GetState<ActivityState>();
            state.Online.ConnectedAt = DateTime.UtcNow;
            session.Send(RechargeNtf(state.Recharge));
            session.Send(ConsumptionNtf(state.Consumption));
            session.Send(OnlineNtf(state.Online));
            session.Send(new PlayerAchievementListNtf { achievements = new List<AchievementItem>(state.Achievements) });
        });

        // A completed tier is claimed once: the reply, then the activity's new state.
        server.Handle<PlayerActivityClaimRewardReq>(ProtoID.CMD_PLAYER_ACTIVITY_CLAIM_REWARD_REQ, (session, req) =>
        {
            var state = server.GetState<ActivityState>();
            var tiers = req.activityId == state.Recharge.ActivityId ? state.Recharge
                : req.activityId == state.Consumption.ActivityId ? state.Consumption : state.Online;
            var rsp = new PlayerActivityClaimRewardRsp { activityId = req.activityId, targetId = req.targetId };

            switch (tiers.GetStatus(req.targetId))
            {
                case ACTIVITY_TARGET_STATUS_TYPE.COMPLETED:
                    tiers.Claimed.Add(req.targetId);
                    rsp.errCode = Error.ErrorID.ERROR_SUCCESS;
                    break;
                case ACTIVITY_TARGET_STATUS_TYPE.CLAIMED:
                    rsp.errCode = Error.ErrorID.Activity_TargetClaimed;
                    break;
                default:
                    rsp.errCode = Error.ErrorID.Activity_TargetNotCompleted;
                    break;
            }
            session.Send(rsp);

            if (tiers == state.Recharge)
                session.Send(RechargeNtf(tiers));
            else if (tiers == state.Consumption)
                session.Send(ConsumptionNtf(tiers));
            else
                session.Send(OnlineNtf(tiers));
        });

        server.Handle<PlayerActivityTotalOnlineOpenUIReq>(ProtoID.CMD_PLAYER_ACTIVITY_TotalOnline_OPEN_UI_REQ, (session, req) =>
        {
            session.Send(OnlineNtf(server.GetState<ActivityState>().Online));
        });

        server.Handle<PlayerApplyJoinDanceGroupReq>(ProtoID.CMD_PLAYER_APPLY_JOIN_DANCEGROUP_REQ, (session, req) =>
        {
            server.GetState<ActivityState>().AppliedGuilds.Add(req.id);
        });

        server.Handle<PlayerCancelApplyJoinDanceGroupReq>(ProtoID.CMD_PLAYER_CANCEL_APPLY_JOIN_DANCEGROUP_REQ, (session, req) =>
        {
            server.GetState<ActivityState>().AppliedGuilds.Remove(req.id);
        });
    }

    static PlayerActivityTotalRechargeStateNtf RechargeNtf(ActivityTiers tiers)
    {
        return new PlayerActivityTotalRechargeStateNtf { activityId = tiers.ActivityId, curTotalRecharge = tiers.Total, targetStatus = tiers.GetStatuses() };
    }

    static PlayerActivityTotalConsumptionStateNtf ConsumptionNtf(ActivityTiers tiers)
    {
        return new PlayerActivityTotalConsumptionStateNtf { activityId = tiers.ActivityId, curTotalConsumption = tiers.Total, targetStatus = tiers.GetStatuses() };
    }

    static PlayerActivityTotalOnlineStateNtf OnlineNtf(ActivityTiers tiers)
    {
        return new PlayerActivityTotalOnlineStateNtf { activityId = tiers.ActivityId, isOpening = tiers.IsOpening, curTotalOnlineSeconds = tiers.CurrentTotal, targetStatus = tiers.GetStatuses() };
    }
}
