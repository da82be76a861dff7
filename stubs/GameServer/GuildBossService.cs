// Stands in for the game's server: the guild boss. The phase notice is pushed when a client connects; the
// map, its health, the stage, fight-time purchases, the reward panel, the boss selection and the challenge
// (the stage's join reply and prepare-start notice) are answered from the state, and so are the stage's scene
// requests: ready to start, the song's end (the challenge result) and leaving.
using System;
using System.Collections.Generic;
using Protocols;

/// <summary>
/// The guild's boss week and the player's fight times as the server keeps them.
/// </summary>
public class GuildBossState
{
    public GuildBossPhase Phase = GuildBossPhase.Start;
    public DateTime SelectEndTime = DateTime.Today.AddDays(1);
    public DateTime StartEndTime = DateTime.Today.AddDays(2);
    public DateTime IdleEndTime = DateTime.Today.AddDays(3);

    /// <summary>
    /// False until the guild picks its boss in the select phase.
    /// </summary>
    public bool BossSelected = true;
    public int BossId = 1;
    public int BossCount = 5;
    public EDanceMode Mod = EDanceMode.Audition;
    public EDifficulty Difficulty = EDifficulty.Normal;

    /// <summary>
    /// Stage id to the boss's health left, in percent.
    /// </summary>
    public Dictionary<int, float> LeftBloodPers = new Dictionary<int, float> { { 1, 100f }, { 2, 100f }, { 3, 100f } };

    public int FeeFightTimes = 3;
    public int AlreayBuyFightTimes;
    public int AlreayUseFightTimes;
    public int MaxBuyFightTimes = 5;

    /// <summary>
    /// The price of each fight time, in the player's CurrencyG.
    /// </summary>
    public int FightTimesPrice = 10;

    public List<BossReport> Reports = new List<BossReport>();
    public Dictionary<int, bool> ScountGetRewardRecord = new Dictionary<int, bool>();

    /// <summary>
    /// Each stage's damage ranking in rank order.
    /// </summary>
    public Dictionary<int, List<Damager>> Ranks = new Dictionary<int, List<Damager>>();

    public int GuildScoutsLevel = 1;
    public int MyTotalScoutsExp;

    /// <summary>
    /// Personal scout reward id to the scout experience it needs.
    /// </summary>
    public Dictionary<int, int> ScountRewardValues = new Dictionary<int, int>();

    /// <summary>
    /// Stages whose pass reward was claimed.
    /// </summary>
    public HashSet<int> PassStageRewardClaimed = new HashSet<int>();

    /// <summary>
    /// The stage a challenge joins.
    /// </summary>
    public int MusicId = 1;
    public string StageScript = string.Empty;
    public EDanceScene Scene = EDanceScene.Circus;

    /// <summary>
    /// The player on the stage, 0 when none.
    /// </summary>
    public ulong StagePlayerId;
}

static class GuildBossService
{
    public static void Register(GameServer server)
    {
        server.OnConnect(session =>
        {
            var state = server.GetState<GuildBossState>();
            session.Send(new GuildBossPhaseNtf
            {
                Phase = state.Phase,
                SelectEndTime = state.SelectEndTime,
                StartEndTime = state.StartEndTime,
                IdleEndTime = state.IdleEndTime,
            });
        });

        server.Handle<GuildBossPlayerOpenBossMapUiReq>(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_MAP_UI_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            session.Send(new GuildBossPlayerOpenBossMapUiRsp
            {
                LeftBloodPerList = new Dictionary<int, float>(state.LeftBloodPers),
                BossId = state.BossId,
                FeeFightTimes = state.FeeFightTimes,
                AlreayBuyFightTimes = state.AlreayBuyFightTimes,
                AlreayUseFightTimes = state.AlreayUseFightTimes,
                MaxBuyFightTimes = state.MaxBuyFightTimes,
            });
        });

        server.Handle<GuildBossReportListReq>(ProtoID.CMD_GUILDBOSS_REPORT_LIST_REQ, (session, req) =>
        {
            session.Send(new GuildBossReportListRsp { reports = new List<BossReport>(server.GetState<GuildBossState>().Reports) });
        });

        server.Handle<GuildBossPlayerBossBloodReq>(ProtoID.CMD_GUILDBOSS_PLAYER_BOSS_BLOOD_REQ, (session, req) =>
        {
            session.Send(new GuildBossPlayerBossBloodRsp { LeftBloodPerList = new Dictionary<int, float>(server.GetState<GuildBossState>().LeftBloodPers) });
        });

        server.Handle<GuildBossPlayerOpenBossStageUiReq>(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_STAGE_REQ, (session, req) =>
        {
            session.Send(new GuildBossPlayerOpenBossStageUiRsp { StageId = req.StageId });
        });

        server.Handle<GuildBossPlayerBuyFightTimesReq>(ProtoID.CMD_GUILDBOSS_PLAYER_BUY_FIGHT_TIMES_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            var player = server.GetState<PlayerState>();
            var rsp = new GuildBossPlayerBuyFightTimesRsp();
            string money;
            long currencyG = player.Attrs.TryGetValue("CurrencyG", out money) ? long.Parse(money) : 0;

            if (state.AlreayBuyFightTimes >= state.MaxBuyFightTimes)
            {
                rsp.errCode = Error.ErrorID.GuildBoss_BuyFightTimesMax;
            }
            else if (currencyG < state.FightTimesPrice)
            {
                rsp.errCode = Error.ErrorID.GuildBoss_MoneyNotEnough;
            }
            else
            {
                player.Attrs["CurrencyG"] = (currencyG - state.FightTimesPrice).ToString();
                PlayerService.SendAttrs(session, player);
                state.AlreayBuyFightTimes++;
            }
            rsp.AlreayBuyFightTimes = state.AlreayBuyFightTimes;
            session.Send(rsp);
        });

        server.Handle<GuildBossPlayerOpenRewardUiReq>(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_REWARD_UI_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            session.Send(new GuildBossPlayerOpenRewardUiRsp
            {
                ScountGetRewardRecord = new Dictionary<int, bool>(state.ScountGetRewardRecord),
                ScoutInfo = new GuildBossScoutInfo { GuildScoutsLevel = state.GuildScoutsLevel, MyTotalScoutsExp = state.MyTotalScoutsExp },
            });
        });

        server.Handle<GuildBossSelectBossOpenUiReq>(ProtoID.CMD_GUILDBOSS_SELECT_BOSS_OPEN_UI_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            session.Send(new GuildBossSelectBossOpenUiRsp { Boss = state.BossSelected ? GetBoss(state) : null });
        });

        // A reroll takes the next egg or the next dance mode; the first pick keeps the ones set.
        server.Handle<GuildBossSelectBossReq>(ProtoID.CMD_GUILDBOSS_SELECT_BOSS_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();

            switch (req.Select)
            {
                case SelectBossActor.SelectEgg:
                    state.BossId = state.BossId % state.BossCount + 1;
                    break;
                case SelectBossActor.SelectMod:
                    state.Mod = state.Mod == EDanceMode.Beatup ? EDanceMode.Karaoke : state.Mod + 1;
                    break;
            }
            state.BossSelected = true;
            session.Send(new GuildBossSelectBossRsp { Boss = GetBoss(state) });
        });

        // With no fight time left the join brings no scene; otherwise one time is used and the stage prepares.
        server.Handle<GuildBossChallengeReq>(ProtoID.CMD_GUILDBOSS_CHALLENGE_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();

            if (state.FeeFightTimes + state.AlreayBuyFightTimes - state.AlreayUseFightTimes <= 0)
            {
                session.Send(new PlayerJoinSceneRsp());
                return;
            }
            state.AlreayUseFightTimes++;
            state.StagePlayerId = req.RoleId;

            var info = new DanceSceneMutableInfo
            {
                backgroundId = (int)state.Scene,
                difficulty = state.Difficulty,
                mode = state.Mod,
                musicId = state.MusicId,
                playWay = EPlayWay.Normal,
            };
            var sceneInfo = new SceneInfo { briefInfo = new DanceSceneBriefInfoNtf { info = info } };
            sceneInfo.listPlayerInfo.Add(new DanceScenePlayerDetailInfo { playerId = req.RoleId, state = EDanceScenePlayerState.Wait });
            session.Send(new PlayerJoinSceneRsp { sceneInfo = sceneInfo });

            session.Send(new PrepareStartNtf
            {
                musicId = state.MusicId,
                stage = state.StageScript,
                bgId = (int)state.Scene,
                mode = state.Mod,
                difficulty = state.Difficulty,
                playway = EPlayWay.Normal,
            });
        });

        server.Handle<PlayerChangeStateInSceneReq>(ProtoID.CMD_SCENE_PLAYER_CHANGE_STATE_IN_SCENE_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();

            switch (req.state)
            {
                case EDanceScenePlayerState.ToStart:
                    session.Send(new PlayerChangeStateInSceneNtf { playerId = state.StagePlayerId, state = EDanceScenePlayerState.Start });
                    session.Send(new StartStageNtf());
                    break;
                case EDanceScenePlayerState.ToEnd:
                    session.Send(new PlayerChangeStateInSceneNtf { playerId = state.StagePlayerId, state = EDanceScenePlayerState.End });
                    session.Send(new GuildBossChallengeResultNtf());
                    break;
            }
        });

        server.Handle<PlayerLeaveSceneReq>(ProtoID.CMD_SCENE_PLAYER_LEAVE_SCENE_REQ, (session, req) =>
        {
            var state = server.GetState<GuildBossState>();
            session.Send(new PlayerLeaveSceneNtf { playerId = state.StagePlayerId });
            state.StagePlayerId = 0;
        });
    }

    static BossInfo GetBoss(GuildBossState state)
    {
        return new BossInfo { BossId = state.BossId, Mod = state.Mod, Difficulty = state.Difficulty };
    }
}
