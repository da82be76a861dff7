// Stands in for the game's server: the guild boss reports and rewards. A stage's report and ranking, the
// stage reward panel, and the stage and scout reward claims are answered from the guild boss state (a reward
// already claimed, a stage not passed or a scout reward not reached is refused); PushReport sends a report notice.
using System.Collections.Generic;
using Protocols;

public static class GuildBossRewardService
{
    public static void Register(GameServer server)
    {
        // My rank counts from 1; -1 when the player is not in the ranking.
        server.Handle<GuildBossOpenReportUiReq>(ProtoID.CMD_GUILDBOSS_OPEN_REPORT_UI_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            var player = server.GetState<PlayerState>();
            var rsp = new GuildBossOpenReportUiRsp { StageIndex = req.StageIndex, MyRank = -1 };
            List<Damager> rank;

            if (state.Ranks.TryGetValue(req.StageIndex, out rank))
            {
                rsp.rank = new List<Damager>(rank);
                int mine = rank.FindIndex(damager => damager.RoleId == player.RoleId);

                if (mine >= 0)
                {
                    rsp.MyRank = mine + 1;
                    rsp.MyTotalDamgeValue = rank[mine].DamageValue;
                    rsp.MyTotalDamgeRate = rank[mine].DamageRate;
                }
            }
            session.Send(rsp);
        });

        server.Handle<GuildBossPlayerOpenStageRewardReq>(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_STAGE_REWARD_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            session.Send(new GuildBossPlayerOpenStageRewardRsp
            {
                StageId = req.StageId,
                IsGetWinRecord = state.PassStageRewardClaimed.Contains(req.StageId),
                ScoutInfo = new GuildBossScoutInfo { GuildScoutsLevel = state.GuildScoutsLevel, MyTotalScoutsExp = state.MyTotalScoutsExp },
            });
        });

        // A stage is passed when its boss has no health left.
        server.Handle<GuildBossPlayerGetPassStageRewardReq>(ProtoID.CMD_GUILDBOSS_PLAYER_GET_PASS_STAGE_REWARD_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            var rsp = new GuildBossPlayerGetPassStageRewardRsp();
            float leftBloodPer;

            if (!state.LeftBloodPers.TryGetValue(req.StageId, out leftBloodPer) || leftBloodPer > 0f)
            {
                rsp.errCode = Error.ErrorID.GuildBoss_StageNotPassed;
            }
            else if (!state.PassStageRewardClaimed.Add(req.StageId))
            {
                rsp.errCode = Error.ErrorID.GuildBoss_RewardHaveGot;
            }
            session.Send(rsp);
        });

        server.Handle<GuildBossPlayerGetSCountRewardReq>(ProtoID.CMD_GUILDBOSS_PLAYER_GET_SOCUNT_REWARD_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            var rsp = new GuildBossPlayerGetSCountRewardRsp { Id = req.Id };
            bool claimed;
            int scountValue;

            if (state.ScountGetRewardRecord.TryGetValue(req.Id, out claimed) && claimed)
            {
                rsp.errCode = Error.ErrorID.GuildBoss_RewardHaveGot;
            }
            else if (!state.ScountRewardValues.TryGetValue(req.Id, out scountValue) || state.MyTotalScoutsExp < scountValue)
            {
                rsp.errCode = Error.ErrorID.GuildBoss_ScountNotEnough;
            }
            else
            {
                state.ScountGetRewardRecord[req.Id] = true;
            }
            session.Send(rsp);
        });
    }

    /// <summary>
    /// Files a new report line and tells every client of it.
    /// </summary>
    public static void PushReport(GameServer server, BossReport report)
    {
        server.GetState<GuildBossState>().Reports.Add(report);
        server.PushToAll(new GuildBossReportNtf { StageIndex = report.StageIndex, report = new List<BossReport> { report } });
    }
}
