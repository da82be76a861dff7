/*
 * Keeps the client state of the dance group war and relays its server messages to the UI.
 * GuildBattleLogic is a lazily created singleton LogicModule. RegistLogicMsg ties each war
 * protocol id to a handler that casts the body, drops it when the cast fails, and then either
 * broadcasts it as an L2U event or shows a tips box for its error code; some handlers only report
 * errors, and some always broadcast. The phase notice stores the phase, schedule, enrollment and
 * job. The main UI notice stores challenge counts and fills the two stage icon lookups. Two
 * coroutines swap scenes: one loads the GVG stage with the guild battle UI, and the other returns
 * to the world map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine;

public class GuildBattleLogic : LogicModule
{
    /// <summary>
    /// Created on first read of Instance; the private constructor keeps it the only instance.
    /// </summary>
    static GuildBattleLogic s_Instance;

    /// <summary>
    /// Starts as UnOpened, is set by the phase notice, and is put back to UnOpened by
    /// ClearLogicData; the schedule times keep their last values.
    /// </summary>
    public DanceGroupWarPhase State { get; set; }
    public DateTime EnrollBeginTime { get; private set; }
    public DateTime EnrollEndTime { get; private set; }
    public DateTime PrepareBeginTime { get; private set; }
    public DateTime PrepareEndTime { get; private set; }
    public DateTime StartBeginTime { get; private set; }
    public DateTime StartEndTime { get; private set; }

    /// <summary>
    /// IsEnroll and Job come from the same phase notice as the times and change only with it.
    /// </summary>
    public bool IsEnroll { get; private set; }
    public EDGJob Job { get; private set; }

    /// <summary>
    /// Set only by the main UI state notice.
    /// </summary>
    public int TotalChallengeTimes { get; private set; }
    public int LeftChallengeTimes { get; private set; }

    /// <summary>
    /// Stage resource names keyed by stage id and by stage name. The main UI notice adds or
    /// overwrites entries and never removes them, so stages from earlier notices stay readable.
    /// </summary>
    Dictionary<int, string> m_IconNameByIdDic = new Dictionary<int, string>();
    Dictionary<string, string> m_IconNameByStageNameDic = new Dictionary<string, string>();

    GuildBattleLogic()
    {
        State = DanceGroupWarPhase.UnOpened;
    }

    public static GuildBattleLogic Instance
    {
        get
        {
            return s_Instance ?? (s_Instance = new GuildBattleLogic());
        }
    }

    public override void RegistLogicMsg()
    {
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarPhaseStateNtf, OnHandleWarPhaseStateNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarOpenEnrollUIRsp, OnHandleWarOpenEnrollUIRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarEnrollRsp, OnHandleWarEnrollRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarPushPresidentRsp, OnHandleWarPushPresidentRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarParticipateMemberListStateNtf, OnHandleWarParticipateMemberNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarPrepareUIStateNtf, OnHandleWarPrepareNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarOpenRewardUIRsp, OnHandleOpenRewardUIRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarMainUIStateNtf, OnHandleWarMainUIStateNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarStageInfoUIStateNtf, OnHandleWarStageInfoUIStateNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarChallengeRsp, OnHandleWarChallengeRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarStartChallengeRsp, OnHandleStartChallengeRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarRankingListUIStateNtf, OnHandleRankingListUIStateNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarOpenMainUIRsp, OnHandleOpenMainUIRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarEditParticipateMemberRsp, OnHandleEditParticipateMemberRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WAR_CHALLENGE_RESULT_NTF, OnHandleChallengeResultNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_DANCEGROUP_WarSettingRsp, OnHandleWarSettingRsp);
    }

    public override void ClearLogicData()
    {
        State = DanceGroupWarPhase.UnOpened;
    }

    /// <summary>
    /// The main player's UI camera is destroyed and its transform detached from its parent before
    /// every UI is destroyed. Then the GVG scene loads, the guild battle window opens with uiData,
    /// and world music starts before the loading screen hides. Each nested iterator is stepped one
    /// frame at a time.
    /// </summary>
    private IEnumerator LoadGBScene(object uiData)
    {
        SceneLoadingControl.ShowLoading(true);
        GamePlayer.MainPlayer.DestroyUICamera();
        GamePlayer.MainPlayer.transform.SetParent(null);

        UIManager.DestroyAllUI();

        var itor = SceneLoader.LoadStageScene("GVG");

        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = UIManager.ShowUIAsync(EWndID.UI_GuildBattle, uiData);

        while (itor.MoveNext())
        {
            yield return null;
        }

        BgMusicManager.Instance.PlayBgMusic(EBgMusicType.World);

        SceneLoadingControl.ShowLoading(false);
    }

    /// <summary>
    /// Sets the location to WORLD before the coroutine starts, so it already reads WORLD while the
    /// map loads.
    /// </summary>
    public void LocationLinkToWorld()
    {
        GlobalDefine.s_CurPlayerLocation = EPlayerLocation.WORLD;
        GameMain.maingame.StartCoroutine(BackToWorld(EWndID.UI_World));
    }

    /// <summary>
    /// Reloads the world map behind the loading screen, then refreshes building status through the
    /// current scene's WorldScene component when one is present. EWndID.None skips opening a
    /// window. The location link check runs last, once the scene and any window are ready.
    /// </summary>
    public IEnumerator BackToWorld(EWndID lobbyFlag)
    {
        SceneLoadingControl.ShowLoading(true);

        UIManager.DestroyAllUI();
        IEnumerator itor = SceneLoader.LoadStageScene("NewWorldMap");

        while (itor.MoveNext())
        {
            yield return null;
        }

        var worldScene = MSceneBehaviour.Current.GetComponent<WorldScene>();

        if (worldScene != null)
        {
            worldScene.ReFreshBuildingStaus();
        }

        if (lobbyFlag != EWndID.None)
        {
            itor = UIManager.ShowUIAsync(lobbyFlag);

            while (itor.MoveNext())
            {
                yield return null;
            }
        }

        FriendLogic.Instance.LocationLinkData.JudgeAfterWorldSceneLoaded(EPlayerLocation.WORLD, true);
    }

    /// <summary>
    /// Starts LoadGBScene on the main game object; uiData is passed unchanged to the guild battle
    /// window and may be null.
    /// </summary>
    public void EnterGBScene(object uiData = null)
    {
        GameMain.maingame.StartCoroutine(LoadGBScene(uiData));
    }

    /// <summary>
    /// Returns the resource name recorded by the last main UI notice for this stage id, or
    /// string.Empty when none has been seen.
    /// </summary>
    public string GetStageIconNameByStageId(int stageId)
    {
        string result = string.Empty;

        if (m_IconNameByIdDic.ContainsKey(stageId))
        {
            result = m_IconNameByIdDic[stageId];
        }   

        return result;
    }

    /// <summary>
    /// Same lookup as by id, keyed by the stage name instead.
    /// </summary>
    public string GetStageIconNameByStageName(string stageName)
    {
        string result = string.Empty;

        if (m_IconNameByStageNameDic.ContainsKey(stageName))
        {
            result = m_IconNameByStageNameDic[stageName];
        }

        return result;
    }

    private void OnHandleWarPhaseStateNtf(Protocols.Protocol protocol)
    {
        var ntf = protocol.GetBody() as DanceGroupWarPhaseNtf;

        // A body of any other type is ignored, and all stored phase data stays as it was.
        if (ntf != null)
        {
            State = ntf.phase;
            EnrollBeginTime = ntf.enrollBeginTime;
            EnrollEndTime = ntf.enrollEndTime;
            PrepareBeginTime = ntf.prepareBeginTime;
            PrepareEndTime = ntf.prepareEndTime;
            StartBeginTime = ntf.startBeginTime;
            StartEndTime = ntf.startEndTime;
            IsEnroll = ntf.enroll;
            Job = ntf.job;
            // Listeners get no payload and read the new values from this singleton's properties.
            EventManager.BroadcastL2UEvent("L2U_GuildBattle_WarPhaseNtf");
        }
    }

    private void OnHandleWarOpenEnrollUIRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarOpenEnrollUIRsp;

        if (rsp != null)
        {
            // War_EnrollClosed is handled like success, so the enroll window still gets the
            // response; any other error shows a tips box instead.
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS || rsp.errCode == Error.ErrorID.War_EnrollClosed)
            {
                EventManager.BroadcastL2UEvent<DanceGroupWarOpenEnrollUIRsp>("L2U_GuildBattle_WarOpenEnrollUIRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    /// <summary>
    /// Enroll, push president, challenge, start challenge and open main UI responses only surface
    /// errors; on success, nothing is stored or broadcast here.
    /// </summary>
    private void OnHandleWarEnrollRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarEnrollRsp;

        if (rsp != null)
        {
            if (rsp.errCode != Error.ErrorID.ERROR_SUCCESS)
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleWarPushPresidentRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarPushPresidentRsp;

        if (rsp != null)
        {
            if (rsp.errCode != Error.ErrorID.ERROR_SUCCESS)
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleWarParticipateMemberNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as DanceGroupWarParticipateMemberListStateNtf;

        if (ntf != null)
        {
            EventManager.BroadcastL2UEvent<DanceGroupWarParticipateMemberListStateNtf>("L2U_GuildBattle_WarParticipateMemberListStateNtf", ntf);
        }
    }

    private void OnHandleWarPrepareNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as DanceGroupWarPrepareUIStateNtf;

        if (ntf != null)
        {
            // Only a successful prepare notice reaches the UI; an error code shows a tips box.
            if (ntf.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                EventManager.BroadcastL2UEvent("L2U_GuildBattle_WarPrepareUIStateNtf", ntf);
            }
            else
            {
                ShowError(ntf.errCode);
            }
        }
    }

    private void OnHandleOpenRewardUIRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarOpenRewardUIRsp;

        if (rsp != null)
        {
            // Reward UI responses are broadcast without checking errCode.
            EventManager.BroadcastL2UEvent("L2U_GuildBattle_DanceGroupWarOpenRewardUIRsp", rsp);
        }
    }

    private void OnHandleWarMainUIStateNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as DanceGroupWarMainUIStateNtf;

        if (ntf != null)
        {
            TotalChallengeTimes = ntf.myTotalChallengeTimes;
            // Remaining attempts are clamped at zero: a total of 5 with 3 used gives 2, and a
            // total of 5 with 7 used gives 0 rather than -2.
            LeftChallengeTimes = Mathf.Max(ntf.myTotalChallengeTimes - ntf.myChallengeTimes, 0);

            // Each stage updates both maps; when two stages share a name, the name map keeps the
            // resource name of the later one.
            for (int i = 0; i < ntf.stages.Count; i++)
            {
                if (m_IconNameByIdDic.ContainsKey(ntf.stages[i].stageId))
                {
                    m_IconNameByIdDic[ntf.stages[i].stageId] = ntf.stages[i].stageResourceName;
                }
                else
                {
                    m_IconNameByIdDic.Add(ntf.stages[i].stageId, ntf.stages[i].stageResourceName);
                }

                if (m_IconNameByStageNameDic.ContainsKey(ntf.stages[i].stageName))
                {
                    m_IconNameByStageNameDic[ntf.stages[i].stageName] = ntf.stages[i].stageResourceName;
                }
                else
                {
                    m_IconNameByStageNameDic.Add(ntf.stages[i].stageName, ntf.stages[i].stageResourceName);
                }
            }

            // Broadcast after both maps are updated, so listeners can already look up icons for
            // these stages.
            EventManager.BroadcastL2UEvent<DanceGroupWarMainUIStateNtf>("L2U_GuildBattle_WarMainUIStateNtf", ntf);
        }
    }

    private void OnHandleWarStageInfoUIStateNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as DanceGroupWarStageInfoUIStateNtf;

        if (ntf != null)
        {
            EventManager.BroadcastL2UEvent<DanceGroupWarStageInfoUIStateNtf>("L2U_GuildBattle_WarStageInfoUIStateNtf", ntf);
        }
    }

    private void OnHandleWarChallengeRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarChallengeRsp;

        if (rsp != null)
        {
            if (rsp.errCode != Error.ErrorID.ERROR_SUCCESS)
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleStartChallengeRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarStartChallengeRsp;

        if (rsp != null)
        {
            if (rsp.errCode != Error.ErrorID.ERROR_SUCCESS)
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleRankingListUIStateNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as DanceGroupWarRankingListUIStateNtf;

        if (ntf != null)
        {
            // The event name spells GUild with a capital U, and listeners must use this exact
            // string to receive it.
            EventManager.BroadcastL2UEvent<DanceGroupWarRankingListUIStateNtf>("L2U_GUildBattle_WarRankingListUIStateNtf", ntf);
        }
    }

    private void OnHandleOpenMainUIRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarMainUIRsp;

        if (rsp != null)
        {
            if (rsp.errCode != Error.ErrorID.ERROR_SUCCESS)
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleEditParticipateMemberRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarEditParticipateMemberRsp;

        if (rsp != null)
        {
            // Member edits, like war settings below, reach the UI only on success; a failure shows
            // a tips box.
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                EventManager.BroadcastL2UEvent<DanceGroupWarEditParticipateMemberRsp>("L2U_GuildBattle_WarEditParticipateMemberRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    private void OnHandleChallengeResultNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as DanceGroupWarChallengeResultNtf;

        if (ntf != null)
        {
            EventManager.BroadcastL2UEvent<DanceGroupWarChallengeResultNtf>("L2U_GuildBattle_DanceGroupWarChallengeResultNtf", ntf);
        }
    }

    private void OnHandleWarSettingRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as DanceGroupWarSettingRsp;

        if (rsp != null)
        {
            if (rsp.errCode == Error.ErrorID.ERROR_SUCCESS)
            {
                EventManager.BroadcastL2UEvent<DanceGroupWarSettingRsp>("L2U_GuildBattle_WarSettingRsp", rsp);
            }
            else
            {
                ShowError(rsp.errCode);
            }
        }
    }

    /// <summary>
    /// Looks up the tip text by the error enum's name through SystemTips and shows it in an OK box,
    /// with an empty second field and no callback.
    /// </summary>
    private void ShowError(Error.ErrorID error)
    {
        CommonUI.Instance.TipsBox.ShowOKTipsBox(new TipsBoxContent(SystemTips.GetTipsContent(error.ToString()), string.Empty), null);
    }
}
