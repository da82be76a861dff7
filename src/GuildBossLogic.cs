/*
 * Keeps the client's guild boss state and turns server replies into UI events. Each handler
 * registered in RegistLogicMsg casts the message body and stores what later reads need: phase,
 * fight-time counters, boss, scout info and reports by stage. Only then does it broadcast an L2U
 * event, so listeners see the new values, while failed replies show a tip box instead.
 * OnOpenGuildBossUI sends either the select-box or the boss-map request, chosen by phase. A
 * successful map reply runs a coroutine on GameMain that may reload the world scene first.
 */
using System.Collections;
using System.Collections.Generic;
using Protocols;
using StaticData;

/// <summary>
/// The guild boss: phase, map, fight times, boss choice, reports and rewards.
/// </summary>
public class GuildBossLogic : LogicModule
{
    /// <summary>
    /// Made on the first read of Instance; the private constructor keeps callers from making
    /// another.
    /// </summary>
    static GuildBossLogic s_Instance;

    public GuildBossPhase State { get; private set; }
    /// <summary>
    /// The last phase notice as received; its phase is mirrored in State.
    /// </summary>
    public GuildBossPhaseNtf GuildBossPhaseNtf { get; private set; }

    /// <summary>
    /// Set once the report list has arrived, so the map asks for it only once.
    /// </summary>
    public bool HasReqReports { get; private set; }

    /// <summary>
    /// These counters come from the boss map reply; only the bought count is later changed by the
    /// buy reply.
    /// </summary>
    public int FeeFightTimes { get; private set; }
    public int AlreayBuyFightTimes { get; private set; }
    public int AlreayUseFightTimes { get; private set; }
    public int MaxBuyFightTimes { get; private set; }

    /// <summary>
    /// Zero until a map or select-boss reply sets it through SetBoss.
    /// </summary>
    public int BossId { get; private set; }

    /// <summary>
    /// The boss avatar's data, made anew each time the boss is set; the stage changes it in place.
    /// </summary>
    public PlayerAttrData BossAttrData { get; private set; }

    /// <summary>
    /// The guild's scout level and the player's scout experience, made current by the reward panels' replies.
    /// </summary>
    public GuildBossScoutInfo ScoutInfo { get; private set; }

    /// <summary>
    /// Reports grouped by stage index, filled by the report list reply and by report notices.
    /// </summary>
    Dictionary<int, List<BossReport>> m_ReportsByStage = new Dictionary<int, List<BossReport>>();
    /// <summary>
    /// Built on the first read of PlayerScountRewardConfDic.
    /// </summary>
    Dictionary<int, GuildBossPlayerScountRewardConf> m_PlayerScountRewardConfDic;

    /// <summary>
    /// The phase notice starts empty (phase None) so the views can read its times before the first one arrives.
    /// </summary>
    GuildBossLogic()
    {
        GuildBossPhaseNtf = new GuildBossPhaseNtf();
    }

    public static GuildBossLogic Instance
    {
        get
        {
            return s_Instance ?? (s_Instance = new GuildBossLogic());
        }
    }

    public GuildBossBossRewardConf BossConf
    {
        get
        {
            // Looked up on every read rather than cached, so it follows BossId; it may be null
            // when no row has that id.
            return StaticDataVisitor.Instance.GetDataById<GuildBossBossRewardConf>(BossId);
        }
    }

    public override void RegistLogicMsg()
    {
        // Each server reply or notice is tied to its handler here; the last line listens for the
        // menu's open request on the UI event bus.
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PHASE_NTF, OnHandlePhaseNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_MAP_UI_RSP, OnHandleOpenBossMapUiRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_REPORT_LIST_RSP, OnHandleReportListRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_BOSS_BLOOD_RSP, OnHandleBossBloodRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_STAGE_RSP, OnHandleOpenBossStageUiRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_BUY_FIGHT_TIMES_RSP, OnHandleBuyFightTimesRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_REWARD_UI_RSP, OnHandleOpenRewardUiRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_SELECT_BOSS_OPEN_UI_RSP, OnHandleSelectBossOpenUiRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_SELECT_BOSS_RSP, OnHandleSelectBossRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_OPEN_REPORT_UI_RSP, OnHandleOpenReportUiRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_REPORT_NTF, OnHandleReportNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_STAGE_REWARD_RSP, OnHandleOpenStageRewardRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_GET_PASS_STAGE_REWARD_RSP, OnHandleGetPassStageRewardRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_PLAYER_GET_SOCUNT_REWARD_RSP, OnHandleGetSCountRewardRsp);
        EventManager.AddU2UEventListener("U2U_GuildBoss_OpenGBUI", OnOpenGuildBossUI);
    }

    /// <summary>
    /// The price of the nth purchase of a fight time; null past the last priced one.
    /// </summary>
    public GuildBossBuyFightTimesConf GetBossBuyFightTimesConf(int nthPurchase)
    {
        // The purchase number is the row id itself: the third purchase reads row 3.
        return StaticDataVisitor.Instance.GetDataById<GuildBossBuyFightTimesConf>(nthPurchase);
    }

    public GuildBossSelectPhaseConf GetGuildBossSelectPhaseConf()
    {
        // Returns the first row the table yields, or null when the table is empty.
        foreach (GuildBossSelectPhaseConf conf in StaticDataVisitor.Instance.GetDataEnumerator<GuildBossSelectPhaseConf>())
        {
            return conf;
        }
        return null;
    }

    /// <summary>
    /// The current boss's conf of that stage; null when none.
    /// </summary>
    public GuildBossStageConf GetBossStageConfByStageId(int stageId)
    {
        // A linear scan over every stage row, matching both the current BossId and the stage.
        foreach (GuildBossStageConf conf in StaticDataVisitor.Instance.GetDataEnumerator<GuildBossStageConf>())
        {
            if (conf.BossId == BossId && conf.StageId == stageId)
            {
                return conf;
            }
        }
        return null;
    }

    /// <summary>
    /// An empty list for a stage with no report.
    /// </summary>
    public List<BossReport> GetReportsByStageId(int stageIndex)
    {
        // The empty list is stored, so later adds to it are kept.
        if (!m_ReportsByStage.ContainsKey(stageIndex))
        {
            m_ReportsByStage.Add(stageIndex, new List<BossReport>());
        }
        return m_ReportsByStage[stageIndex];
    }

    /// <summary>
    /// The reward of a guild scout level (the conf's id); null when none.
    /// </summary>
    public GuildBossGroupScountConf GetGroupScoutConfByLevel(int level)
    {
        // The level is the row id.
        return StaticDataVisitor.Instance.GetDataById<GuildBossGroupScountConf>(level);
    }

    /// <summary>
    /// Every personal scout reward by its id, read once.
    /// </summary>
    public Dictionary<int, GuildBossPlayerScountRewardConf> PlayerScountRewardConfDic
    {
        get
        {
            if (m_PlayerScountRewardConfDic == null)
            {
                m_PlayerScountRewardConfDic = new Dictionary<int, GuildBossPlayerScountRewardConf>();

                // Dictionary.Add throws on a repeated id, so each row must have its own id.
                foreach (GuildBossPlayerScountRewardConf conf in StaticDataVisitor.Instance.GetDataEnumerator<GuildBossPlayerScountRewardConf>())
                {
                    m_PlayerScountRewardConfDic.Add(conf.Id, conf);
                }
            }
            return m_PlayerScountRewardConfDic;
        }
    }

    public IEnumerator BackToWorld(EWndID wnd)
    {
        SceneLoadingControl.ShowLoading(true);

        UIManager.DestroyAllUI();

        // The scene load's enumerator is stepped by hand, one frame per step.
        var itor = SceneLoader.LoadStageScene("NewWorldMap");

        while (itor.MoveNext())
        {
            yield return null;
        }

        // Set after the scene loads and before the window opens, so GetCurSceneWndID gives
        // UI_World while it opens.
        GlobalDefine.s_CurPlayerLocation = EPlayerLocation.WORLD;

        itor = UIManager.ShowUIAsync(wnd);

        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneLoadingControl.ShowLoading(false);
    }

    /// <summary>
    /// Opens the boss map; coming back from a stage the world map is loaded first.
    /// </summary>
    private IEnumerator OpenBossMap(GuildBossPlayerOpenBossMapUiRsp rsp)
    {
        IEnumerator itor = null;

        // Only a return from a stage needs the scene load. From anywhere else the map window opens
        // over the current scene with no loading screen shown, though the screen is still hidden
        // at the end.
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            SceneLoadingControl.ShowLoading(true);

            UIManager.DestroyAllUI();

            itor = SceneLoader.LoadStageScene("NewWorldMap");

            while (itor.MoveNext())
            {
                yield return null;
            }
        }

        // Set before the window opens so GetCurSceneWndID then gives UI_GuildBoss.
        GlobalDefine.s_CurPlayerLocation = EPlayerLocation.GUILDBOSSLOBBY;

        // The reply is passed to the window as its opening data.
        itor = UIManager.ShowUIAsync(EWndID.UI_GuildBoss, rsp);

        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneLoadingControl.ShowLoading(false);
    }

    /// <summary>
    /// The menu button's click: the map while the boss can be fought, the select box before.
    /// </summary>
    private void OnOpenGuildBossUI()
    {
        // Any phase not listed sends nothing.
        switch (State)
        {
            case GuildBossPhase.SelectBoss:
            case GuildBossPhase.Scount:
                {
                    NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_SELECT_BOSS_OPEN_UI_RSP);
                    var req = new GuildBossSelectBossOpenUiReq();
                    // Each request carries the main player's role id, so a main player must exist
                    // by now.
                    req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
                    ClientNet.SendMessage(req);
                }
                break;
            case GuildBossPhase.Start:
            case GuildBossPhase.Idle:
                {
                    NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_MAP_UI_RSP);
                    var req = new GuildBossPlayerOpenBossMapUiReq();
                    req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
                    ClientNet.SendMessage(req);
                }
                break;
        }
    }

    private void SetBoss(int bossId)
    {
        BossId = bossId;
        // A fresh object each time, so a boss change drops any edits the stage made to the old
        // one; without a conf row, only the id changes.
        BossAttrData = new PlayerAttrData();

        var conf = BossConf;

        if (conf != null)
        {
            BossAttrData.Name = conf.Name;
            BossAttrData.Sex = conf.Sex;
        }
    }

    /// <summary>
    /// A new phase makes the map ask for the reports again.
    /// </summary>
    private void OnHandlePhaseNtf(Protocol netMsg)
    {
        // A body of another type gives null and the message is ignored.
        var ntf = netMsg.GetBody() as GuildBossPhaseNtf;

        if (ntf != null)
        {
            GuildBossPhaseNtf = ntf;
            // State is copied before the broadcast so listeners that read State or
            // GuildBossPhaseNtf see the new phase.
            State = ntf.Phase;
            HasReqReports = false;
            EventManager.BroadcastL2UEvent<GuildBossPhaseNtf>("L2U_GuildBoss_PhaseNtf", ntf);
        }
    }

    private void OnHandleOpenBossMapUiRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerOpenBossMapUiRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                // Counters and boss are stored before the coroutine starts, so the map window
                // reads current values when it opens.
                FeeFightTimes = rsp.FeeFightTimes;
                AlreayBuyFightTimes = rsp.AlreayBuyFightTimes;
                AlreayUseFightTimes = rsp.AlreayUseFightTimes;
                MaxBuyFightTimes = rsp.MaxBuyFightTimes;
                SetBoss(rsp.BossId);
                // This class is no MonoBehaviour, so the coroutine runs on GameMain's object.
                GameMain.maingame.StartCoroutine(OpenBossMap(rsp));
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleReportListRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossReportListRsp;

        if (rsp != null)
        {
            // Every stage is cleared before regrouping, so the reply replaces the whole set:
            // reports with stage indexes 1, 1 and 3 leave two in stage 1 and one in stage 3. Lists
            // handed out earlier are no longer the stored ones.
            m_ReportsByStage.Clear();

            for (int i = 0; i < rsp.reports.Count; i++)
            {
                GetReportsByStageId(rsp.reports[i].StageIndex).Add(rsp.reports[i]);
            }
            // Set only once a reply arrives; a phase notice clears it again.
            HasReqReports = true;
        }
    }

    private void OnHandleBossBloodRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerBossBloodRsp;

        if (rsp != null)
        {
            // Passed on without an error check, under the map's blood event name.
            EventManager.BroadcastL2UEvent<GuildBossPlayerBossBloodRsp>("L2U_GuildBoss_PlayerOpenMapBloodRsp", rsp);
        }
    }

    private void OnHandleOpenBossStageUiRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerOpenBossStageUiRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                EventManager.BroadcastL2UEvent<GuildBossPlayerOpenBossStageUiRsp>("L2U_GuildBoss_PlayerOpenBossStageUiRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    /// <summary>
    /// The map listens without payload and reads the counters, so they are set first.
    /// </summary>
    private void OnHandleBuyFightTimesRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerBuyFightTimesRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                AlreayBuyFightTimes = rsp.AlreayBuyFightTimes;
                EventManager.BroadcastL2UEvent("L2U_GuildBoss_PlayerBuyFightTimesRsp");
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleOpenRewardUiRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerOpenRewardUiRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                // Both reward panel replies replace ScoutInfo before broadcasting, so the panels
                // read the same numbers the reply carries.
                ScoutInfo = rsp.ScoutInfo;
                EventManager.BroadcastL2UEvent<GuildBossPlayerOpenRewardUiRsp>("L2U_GuildBoss_PlayerOpenRewardUiRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleSelectBossOpenUiRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossSelectBossOpenUiRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                // Without a boss in the reply, the previous boss is kept.
                if (rsp.Boss != null)
                {
                    SetBoss(rsp.Boss.BossId);
                }
                EventManager.BroadcastL2UEvent<GuildBossSelectBossOpenUiRsp>("L2U_GuildBoss_SelectBossOpenUiRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleSelectBossRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossSelectBossRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                SetBoss(rsp.Boss.BossId);
                EventManager.BroadcastL2UEvent<GuildBossSelectBossRsp>("L2U_GuildBoss_SelectBossRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleOpenReportUiRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossOpenReportUiRsp;

        if (rsp != null)
        {
            EventManager.BroadcastL2UEvent<GuildBossOpenReportUiRsp>("L2U_GuildBoss_PlayerOpenReportUiRsp", rsp);
        }
    }

    /// <summary>
    /// New lines join their stage's list, then the open report view adds them.
    /// </summary>
    private void OnHandleReportNtf(Protocol netMsg)
    {
        var ntf = netMsg.GetBody() as GuildBossReportNtf;

        if (ntf != null)
        {
            if (ntf.report != null)
            {
                // A notice with no lines still broadcasts, so open views hear it either way.
                GetReportsByStageId(ntf.StageIndex).AddRange(ntf.report);
            }
            EventManager.BroadcastL2UEvent<GuildBossReportNtf>("L2U_GuildBoss_ReportNtf", ntf);
        }
    }

    private void OnHandleOpenStageRewardRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerOpenStageRewardRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                ScoutInfo = rsp.ScoutInfo;
                // GBossFightView listens for this event to show the stage's reward panel, and it
                // judges the boss killed when the map's health left is 0 or less.
                EventManager.BroadcastL2UEvent<GuildBossPlayerOpenStageRewardRsp>("L2U_GuildBoss_PlayerOpenStageRewardRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    /// <summary>
    /// The reward panels mark the reward claimed when they hear the reply, so only a success reaches them.
    /// </summary>
    private void OnHandleGetPassStageRewardRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerGetPassStageRewardRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                EventManager.BroadcastL2UEvent<GuildBossPlayerGetPassStageRewardRsp>("L2U_GuildBoss_PlayerGetPassStageRewardRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleGetSCountRewardRsp(Protocol netMsg)
    {
        var rsp = netMsg.GetBody() as GuildBossPlayerGetSCountRewardRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                // As with the pass-stage reward, only a success is broadcast.
                EventManager.BroadcastL2UEvent<GuildBossPlayerGetSCountRewardRsp>("L2U_GuildBoss_PlayerGetSCountRewardRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void ShowError(Error.ErrorID error)
    {
        // The tip text is looked up by the error's enum member name, the string that ToString
        // gives for it.
        CommonUI.Instance.TipsBox.ShowOKTipsBox(new TipsBoxContent(SystemTips.GetTipsContent(error.ToString()), string.Empty), null);
    }
}
