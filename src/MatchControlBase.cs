/*
 * Runs the on-screen side of one dance match, either on the guild boss stage or in a wait room.
 * OnDoAwake builds the panels from prefabs for the current location and registers one
 * MatchAutoEmoji per dancer. ReadyToShow starts PrepareData, which loads data and animations,
 * calls PrepareMatch and sends ToStart to the server once the window is shown. The
 * U2U_WaitingRoom_StartMatch event calls StartMatch, which plays the music and starts a clock that
 * Update advances and uses to fire queued time events. The match ends once the clock passes the
 * clip length, and end-of-stage notices then open the summary window.
 */
using UnityEngine;
using ProtoCs = Protocols;

/// <summary>
/// Subclasses supply the stage and mark data and the prepare hooks; this base owns the clock, the
/// time-event queue, the panels and the music source.
/// </summary>
public abstract class MatchControlBase : UIWindow
{
    [SerializeField]
    private Transform m_MatchBasicRoot;
    [SerializeField]
    private GameObject m_MatchBasicPreb;
    [SerializeField]
    private Transform m_MarkBasicRoot;
    [SerializeField]
    private GameObject m_MarkBasicPreb;
    [SerializeField]
    private GameObject m_TeamMarkBasicPreb;
    [SerializeField]
    private GameObject m_GuildBossPanelPreb;
    [SerializeField]
    private Transform m_MarkExtraRoot;
    [SerializeField]
    private GameObject m_MarkExtraPreb;
    [SerializeField]
    private GameObject m_DanceMiniChatPreb;
    /// <summary>
    /// The skip button and the waiting tip below are used in OnDoAwake and EndMatch without null
    /// checks, so both must be assigned.
    /// </summary>
    [SerializeField]
    private RectTransform m_SikpBtn;
    [SerializeField]
    private AudioClip m_ShowTimeClip;
    [SerializeField]
    private GameObject m_WaittingTip;

    //节奏组件
    private static MatchControlBase s_MatchControl = null;
    /// <summary>
    /// Set near the end of OnDoAwake and cleared in OnDoDestroy, so it is null before the window
    /// awakes and after it is destroyed.
    /// </summary>
    public static MatchControlBase matchacontrol { get { return s_MatchControl; } }
    //控制时间  start
    private bool m_bHasStart = false;
    private bool m_bHasEnd = false;
    /// <summary>
    /// Time.time captured in StartMatch; CurrentTime is measured from it.
    /// </summary>
    private float m_fStartTime = 0;
    /// <summary>
    /// Set to the music clip length in StartMatch; the match ends on the first frame where
    /// CurrentTime exceeds it.
    /// </summary>
    private float m_fMatchTime = 0;
    private float m_fCurrentTime = 0;
    protected float CurrentTime { get { return m_fCurrentTime; } }
    /// <summary>
    /// The change in CurrentTime between two Update calls, not Time.deltaTime; for example 3.48
    /// followed by 3.50 gives 0.02.
    /// </summary>
    private float m_fDeltaTime = 0;
    protected float DeltaTime { get { return m_fDeltaTime; } }
    //控制时间  end

    // matchUI components
    private MatchBasicInfo m_MatchBasic;
    private MarkPanelBasic m_MarkBasic;
    private GuildBossPanel m_GuildBossPanel;
    private TeamMarkPanelBasic m_TeamMarkBasic;
    private MarkPanelExtra m_MarkExtera;

    /// <summary>
    /// Events keyed by match time and fired by UpdateMatchEvent against CurrentTime.
    /// </summary>
    private TimeEventQueue m_MatchEvent = new TimeEventQueue();
    /// <summary>
    /// Keyed by player id and filled in OnDoAwake; Dictionary.Add throws if the same id is added
    /// twice.
    /// </summary>
    protected System.Collections.Generic.Dictionary<ulong, MatchAutoEmoji> m_Expressions = new System.Collections.Generic.Dictionary<ulong, MatchAutoEmoji>();

    /// <summary>
    /// Reused or added in StartMatch; ShowTimeClipPlay depends on it existing.
    /// </summary>
    AudioSource m_MatchAudio;

    protected abstract MatchStageBase MatchStageDetail { get; }
    protected abstract MatchMarkBase MatchMarkData { get; }
    protected abstract void OnPrepareMatch();
    protected abstract void OnPrepareOperator();

    protected override void OnDoAwake()
    {
        if (null != m_MatchBasicPreb && null != m_MatchBasicRoot)
        {
            // Parent first, then reset local position and scale so the prefab's own transform does
            // not carry over, then apply the fixed anchored offset.
            GameObject go = GameObject.Instantiate(m_MatchBasicPreb);
            (go.transform as RectTransform).SetParent(m_MatchBasicRoot);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            (go.transform as RectTransform).anchoredPosition3D = new Vector3(-280, 0, 0);
            m_MatchBasic = go.GetComponent<MatchBasicInfo>();
        }

        // On the boss stage only the boss panel is built under the mark root; in a wait room
        // IsFreedom picks the single mark panel and its negation picks the team panel, so at most
        // one of the three exists.
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            if (null != m_MarkBasicRoot && null != m_GuildBossPanelPreb)
            {
                GameObject go = GameObject.Instantiate(m_GuildBossPanelPreb);
                (go.transform as RectTransform).SetParent(m_MarkBasicRoot);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                m_GuildBossPanel = go.GetComponent<GuildBossPanel>();
            }
        }
        else
        {
            if (null != m_MarkBasicPreb && null != m_MarkBasicRoot && WaitRoomLogic.waitRoomlogic.IsFreedom)
            {
                GameObject go = GameObject.Instantiate(m_MarkBasicPreb);
                (go.transform as RectTransform).SetParent(m_MarkBasicRoot);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                m_MarkBasic = go.GetComponent<MarkPanelBasic>();
            }

            if (null != m_TeamMarkBasicPreb && null != m_MarkBasicRoot && !WaitRoomLogic.waitRoomlogic.IsFreedom)
            {
                GameObject go = GameObject.Instantiate(m_TeamMarkBasicPreb);
                (go.transform as RectTransform).SetParent(m_MarkBasicRoot);
                // The team panel is placed 40 units lower than the other panels under the same
                // root.
                go.transform.localPosition = new Vector3(0, -40, 0);
                go.transform.localScale = Vector3.one;
                m_TeamMarkBasic = go.GetComponent<TeamMarkPanelBasic>();
            }
        }

        if (null != m_MarkExtraPreb && null != m_MarkExtraRoot)
        {
            GameObject go = GameObject.Instantiate(m_MarkExtraPreb);
            (go.transform as RectTransform).SetParent(m_MarkExtraRoot);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            m_MarkExtera = go.GetComponent<MarkPanelExtra>();
        }

        // The mini chat is parented straight to this window's canvas, has no root check, and is
        // activated right away.
        if (null != m_DanceMiniChatPreb)
        {
            GameObject go = GameObject.Instantiate(m_DanceMiniChatPreb);
            (go.transform as RectTransform).SetParent(UICanvas.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            (go.transform as RectTransform).anchoredPosition3D = new Vector3(75, -5, 0);
            go.SetActive(true);
        }

        // The boss stage registers a single emoji for its dance player; a wait room registers one
        // for each dancer, using the room's dance mode.
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            GBossStagePlayerInfo dancePlayer = GBossStageLogic.Instance.DancePlayer;
            MatchAutoEmoji playExp = new MatchAutoEmoji();
            playExp.DanceMode = GBossStageLogic.Instance.SceneBriefInfo.mode;
            m_Expressions.Add(dancePlayer.PlayerStageInfo.playerId, playExp);
        }
        else
        {
            var dancers = WaitRoomLogic.waitRoomlogic.GetPlayerByStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
            for (int i = 0; i < dancers.Count; ++i)
            {
                var playExp = new MatchAutoEmoji();
                playExp.DanceMode = WaitRoomLogic.waitRoomlogic.BriefInfo.info.mode;
                m_Expressions.Add(dancers[i].PlayerInfo.playerId, playExp);
            }
        }

        // The skip button is shown only when the platform id is Internal.
        m_SikpBtn.gameObject.SetActive(PCommonLogic.PlatformID == ProtoCs.EPID.Internal);
        m_WaittingTip.SetActive(false);

        // The static instance is published before OnInitDance runs, so the hook can already reach
        // it.
        s_MatchControl = this;

        // Runs last, so the panels and the expression map already exist when the subclass
        // initialises.
        OnInitDance();
    }

    protected override void ReadyToShow(object uiData)
    {
        ChangeUIState(EUIState.Loading);
        // The coroutine runs on GameMain, so its lifetime follows that object; the window stays
        // Loading until PrepareData moves it to Ready. The shared chat, record and emotion widgets
        // attached here are freed in OnDoDisable.
        GameMain.maingame.StartCoroutine(PrepareData());
        CommonUI.Instance.HalfChatControl.AttachTo(UICanvas.transform, true);
        CommonUI.Instance.CommonRecord.AttachTo(UICanvas.transform, true);
        CommonUI.Instance.EmotionPopupControl.AttachTo(UICanvas.transform, true);
    }

    private System.Collections.IEnumerator PrepareData()
    {
        // Each inner iterator is stepped once per frame by MoveNext; its yielded values are not
        // passed on, so every step costs exactly one frame.
        var itor = MatchLogic.matchlogic.OnPrepareMatch();
        while (itor.MoveNext())
            yield return null;

        itor = PlayerAni.LoadTeamDanceExtraAni();
        while (itor.MoveNext())
            yield return null;

        // Stand and miss animations are attached by gender before the match, for the boss stage's
        // dancer and boss or for each wait-room dancer.
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            GBossStagePlayerInfo player = GBossStageLogic.Instance.DancePlayer;
            bool isBoy = player.Player.PlayerAttr.AttrData.IsBoy();
            player.Player.RoleAni.AttachDanceStandAni(isBoy);
            player.Player.RoleAni.AddDanceMissAni(isBoy);

            GamePlayer boss = GBossStageLogic.Instance.BossPlayer;
            boss.RoleAni.AttachDanceStandAni(true);
            boss.RoleAni.AddDanceMissAni(true);
        }
        else
        {
            var dancerList = WaitRoomLogic.waitRoomlogic.GetPlayerByStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
            for (int i = 0; i < dancerList.Count; ++i)
            {
                var player = dancerList[i].PlayerBody;
                bool isBoy = player.PlayerAttr.AttrData.IsBoy();
                player.RoleAni.AttachDanceStandAni(isBoy);
                player.RoleAni.AddDanceMissAni(isBoy);
            }
        }

        // PrepareMatch runs only after the data and animations above have loaded. The UI then goes
        // to Ready, and ToStart is sent only once something else has moved the state to Show.
        PrepareMatch();
        ChangeUIState(EUIState.Ready);
        while (UIState != EUIState.Show)
            yield return null;

        // StartMatch is not called here; it is reached through the U2U_WaitingRoom_StartMatch
        // listener registered in OnDoEnable.
        SceneLogic.Instance.PlayerChangeStateInSceneReq(ProtoCs.EDanceScenePlayerState.ToStart);
    }

    protected override void OnDoDestroy()
    {
        s_MatchControl = null;
    }

    protected override void OnDoEnable()
    {
        // Every listener added here has a matching removal in OnDoDisable with the same name and
        // handler; keep the two lists in step.
        EventManager.AddL2UEventListener<ProtoCs.GuildBossChallengeResultNtf>("L2U_GuildBossChallengeResultNTF", OnHandleEndBossStageNtf);
        EventManager.AddL2UEventListener<ProtoCs.EndStageNtf>("L2U_Common_EndStageNtf", OnHandleEndStageNtf);
        EventManager.AddL2UEventListener<ProtoCs.SyncRoundMarkNtf>("L2U_MatchMark_SyncRoundMarkNtf", OnHandleSyncRoundMarkNtf);
        EventManager.AddL2UEventListener<ProtoCs.EPlayerSettingType>("L2U_PlayerSettings_PlayerSettingRsp", OnHandlePlayerSettingRsp);
        EventManager.AddL2UEventListener("L2U_PlayerSettings_PlayerSettingNtf", OnHandlePlayerSettingNtf);
        EventManager.AddL2UEventListener<ulong>("L2U_Scene_PlayerLeaveSceneNtf", OnHandlePlayerLeaveNTF);
        EventManager.AddL2UEventListener<ProtoCs.DanceGroupWarChallengeResultNtf>("L2U_GuildBattle_DanceGroupWarChallengeResultNtf", OnHandleGuildBattleResultNtf);
        EventManager.AddL2UEventListener("L2U_DanceGroup_PlayerKickMemberNtf", HandleKickDGMemberNtf);

        EventManager.AddU2UEventListener("U2U_WaitingRoom_StartMatch", StartMatch);
    }

    protected override void OnDoDisable()
    {
        EventManager.RemoveL2UEventListener<ProtoCs.GuildBossChallengeResultNtf>("L2U_GuildBossChallengeResultNTF", OnHandleEndBossStageNtf);
        EventManager.RemoveL2UEventListener<Protocols.EndStageNtf>("L2U_Common_EndStageNtf", OnHandleEndStageNtf);
        EventManager.RemoveL2UEventListener<ProtoCs.SyncRoundMarkNtf>("L2U_MatchMark_SyncRoundMarkNtf", OnHandleSyncRoundMarkNtf);
        EventManager.RemoveL2UEventListener<ProtoCs.EPlayerSettingType>("L2U_PlayerSettings_PlayerSettingRsp", OnHandlePlayerSettingRsp);
        EventManager.RemoveL2UEventListener("L2U_PlayerSettings_PlayerSettingNtf", OnHandlePlayerSettingNtf);
        EventManager.RemoveL2UEventListener<ulong>("L2U_Scene_PlayerLeaveSceneNtf", OnHandlePlayerLeaveNTF);
        EventManager.RemoveL2UEventListener<ProtoCs.DanceGroupWarChallengeResultNtf>("L2U_GuildBattle_DanceGroupWarChallengeResultNtf", OnHandleGuildBattleResultNtf);
        EventManager.RemoveL2UEventListener("L2U_DanceGroup_PlayerKickMemberNtf", HandleKickDGMemberNtf);

        EventManager.RemoveU2UEventListener("U2U_WaitingRoom_StartMatch", StartMatch);
        // Releases the shared widgets that ReadyToShow attached to this canvas.
        CommonUI.Instance.HalfChatControl.Free();
        CommonUI.Instance.CommonRecord.Free();
        CommonUI.Instance.EmotionPopupControl.Free();
    }

    /// <summary>
    /// 获取自动跳舞器
    /// </summary>
    /// <param name="roleId">角色ID</param>
    protected MatchAutoEmoji GetAutoExpression(ulong roleId)
    {
        // Returns null for any id without an entry from OnDoAwake, such as a player who is not
        // dancing.
        return m_Expressions.ContainsKey(roleId) ? m_Expressions[roleId] : null;
    }

    #region HandleKickDGMemberNtf

    private void HandleKickDGMemberNtf()
    {
        // A kick notice matters only on the guild boss stage, where it makes the local player
        // leave the scene; elsewhere it is ignored.
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
            SceneLogic.Instance.PlayerLeaveSceneReq(false);
    }

    #endregion
    #region SyncRoundMark
    private void OnHandleSyncRoundMarkNtf(ProtoCs.SyncRoundMarkNtf ntf)
    {
        // Mark data is updated first so the emoji and the panels below read the new values.
        MatchMarkData.SyncRoundMark(ntf);

        MatchAutoEmoji autoExpression = GetAutoExpression(ntf.id);
        if (autoExpression != null)
            autoExpression.CollectBeatRank(ntf.listInfo, ntf.id);

        if (null != m_MarkBasic)
            m_MarkBasic.RefreshBasicMark(MatchMarkData.RoundMarks);

        if (null != m_TeamMarkBasic)
            m_TeamMarkBasic.RefreshTeamMark(MatchMarkData.TeamMarks, MatchMarkData.RoundMarks);

        if (null != m_GuildBossPanel)
            m_GuildBossPanel.RefreshBasicMark(MatchMarkData.RoundMarks);

        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            GBossStagePlayerInfo player = GBossStageLogic.Instance.DancePlayer;
            if (player.PlayerStageInfo.playerId == ntf.id)
            {
                // A mark of 0 plays the miss animation. A positive mark undoes the miss only when
                // the player is not already dancing. A negative mark changes nothing.
                if (0 == ntf.mark)
                    player.Player.RoleAni.PlayDanceMiss();
                else if (0 < ntf.mark)
                {
                    if (!player.Player.RoleAni.IsDancing)
                        player.Player.RoleAni.UndoPlayDanceMiss();
                }
            }
        }
        else
        {
            var dancerList = WaitRoomLogic.waitRoomlogic.GetPlayerByStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
            for (int i = 0; i < dancerList.Count; ++i)
            {
                var player = dancerList[i];
                if (player.PlayerInfo.playerId == ntf.id)
                {
                    if (0 == ntf.mark)
                        player.PlayerBody.RoleAni.PlayDanceMiss();
                    else if (0 < ntf.mark)
                    {
                        if (!player.PlayerBody.RoleAni.IsDancing)
                            player.PlayerBody.RoleAni.UndoPlayDanceMiss();
                    }

                    // Stops at the first dancer whose id matches; the rest of the list is not
                    // checked.
                    break;
                }
            }
        }
    }
    #endregion
    #region Process
    void Update()
    {
        // Time is Time.time minus the start time; for example, a start at 12.0 and a current
        // Time.time of 15.5 give CurrentTime 3.5.
        if (m_bHasStart && !m_bHasEnd)
        {
            float fPreTime = m_fCurrentTime;
            m_fCurrentTime = Time.time - m_fStartTime;
            m_fDeltaTime = m_fCurrentTime - fPreTime;

            // OnDoUpdate always runs on the boss stage, and in a wait room only while the local
            // player is a dancer. The time display, the events and the end check run for
            // spectators too.
            bool isDancer = true;
            if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
            {
                OnDoUpdate();
            }
            else
            {
                isDancer = WaitRoomLogic.waitRoomlogic.MyInfo.IsStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
                if (isDancer)
                {
                    OnDoUpdate();
                }
            }

            UpdateTimeInfo();

            UpdateMatchEvent();

            // Strict comparison: with a 120 s clip the match ends on the first frame past 120. The
            // flag is set before EndMatch so later frames stop here.
            if (m_fMatchTime < m_fCurrentTime)
            {
                m_bHasEnd = true;
                EndMatch();
            }

        }
    }

    public void PrepareMatch()
    {
        // Stage data is parsed first because the BPM passed to SetBasicInfo and the dance offsets
        // used later come from it.
        MatchStageDetail.ParseStageData(MatchLogic.matchlogic.MatchStageData);

        ProtoCs.DanceSceneMutableInfo danceInfo = null;
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            danceInfo = GBossStageLogic.Instance.SceneBriefInfo;
        }
        else
        {
            danceInfo = WaitRoomLogic.waitRoomlogic.BriefInfo.info;
        }
        // Scoring is set up from the current location's scene info: check code, difficulty, play
        // way and music id.
        MatchMarkData.InitMatchMark(danceInfo.playCheckCode, danceInfo.difficulty, danceInfo.playWay, danceInfo.musicId);

        if (null != m_MatchBasic)
        {
            m_MatchBasic.SetBasicInfo(MatchLogic.matchlogic.MatchMusicInfo.MusicName,
                MatchLogic.matchlogic.MatchMusicInfo.SongerName, MatchStageDetail.BPM);
        }
        if (null != m_MarkBasic)
        {
            m_MarkBasic.RefreshBasicMark(MatchMarkData.RoundMarks);
        }
        if (null != m_TeamMarkBasic)
        {
            m_TeamMarkBasic.RefreshTeamMark(MatchMarkData.TeamMarks, MatchMarkData.RoundMarks);
        }
        if (null != m_GuildBossPanel)
        {
            m_GuildBossPanel.InitBossPanel();
            m_GuildBossPanel.RefreshBasicMark(MatchMarkData.RoundMarks);
        }

        // OnPrepareMatch runs for everyone; OnPrepareOperator runs on the boss stage, or in a wait
        // room only when the local player is a dancer.
        OnPrepareMatch();

        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            OnPrepareOperator();
        }
        else
        {
            bool isDancer = WaitRoomLogic.waitRoomlogic.MyInfo.IsStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
            if (isDancer)
            {
                OnPrepareOperator();
            }
        }
    }

    public void StartMatch()
    {
        SceneLoadingControl.ShowLoading(false);

        // An existing AudioSource on this object is reused, so repeated starts do not stack
        // sources.
        m_MatchAudio = this.gameObject.GetComponent<AudioSource>();
        if (null == m_MatchAudio)
            m_MatchAudio = this.gameObject.AddComponent<AudioSource>();

        // HideAndDontSave keeps the source out of the hierarchy and unsaved. Volume and pitch are
        // reset because a reused source may hold other values.
        m_MatchAudio.hideFlags = HideFlags.HideAndDontSave;
        m_MatchAudio.volume = 1.0f;
        m_MatchAudio.pitch = 1.0f;
        m_MatchAudio.clip = MatchLogic.matchlogic.MatchMusicClip;
        m_MatchAudio.Play();

        // The clock starts right after Play, so CurrentTime follows the music. The match length is
        // the clip length, which requires MatchMusicClip to be set.
        m_bHasStart = true;
        m_bHasEnd = false;
        m_fStartTime = Time.time;
        m_fMatchTime = m_MatchAudio.clip.length;
        UpdateTimeInfo();

        // Dance events are queued against the clock just started, so this must follow the timing
        // reset.
        AddPlayDanceAnimation();

        if (null != MSceneBehaviour.Current && null != MSceneBehaviour.Current.SceneCameraCtrl)
        {
            MSceneBehaviour.Current.SceneCameraCtrl.ChangeState(ESceneCameraState.Random, MSceneBehaviour.Current.SceneCameraCtrl.PlayerCount);
        }


        OnStartMatch();
        // BgMusicManager gets the match source only after OnStartMatch; EndMatch clears it again.
        BgMusicManager.Instance.MatchAudioSource = m_MatchAudio;
    }

    public void EndMatch()
    {
        // The subclass hook runs before the audio source is released and before the server or
        // lobby step.
        OnEndMatch();
        BgMusicManager.Instance.MatchAudioSource = null;
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
            SceneLogic.Instance.PlayerChangeStateInSceneReq(ProtoCs.EDanceScenePlayerState.ToEnd);
        else
        {
            // The waiting tip shows only in an online room with more than one dancer; the summary
            // handlers hide it again. A standalone room goes straight to the lobby instead of
            // sending ToEnd.
            m_WaittingTip.SetActive(!WaitRoomLogic.waitRoomlogic.IsStandalone
                && WaitRoomLogic.waitRoomlogic.GetPlayerByStatus(Protocols.EDanceScenePlayerStatus.Dancer).Count > 1);
            if (WaitRoomLogic.waitRoomlogic.IsStandalone)
                WaitRoomLogic.waitRoomlogic.EnterLobby();
            else
                SceneLogic.Instance.PlayerChangeStateInSceneReq(ProtoCs.EDanceScenePlayerState.ToEnd);
        }
    }

    public void OnQuitClick()
    {
        // Yes/no box: yes calls QuitMatchConfirm; no has no callback.
        CommonUI.Instance.TipsBox.ShowYesNoTipsBox(new TipsBoxContent("Chắc chắn thoát chế độ hiện tại?", string.Empty, null), QuitMatchConfirm, null, true);
    }

    public void OnClickSkip()
    {
        // Skip follows the same path as the natural end, so the server still receives ToEnd, once.
        if (!m_bHasEnd)
        {
            m_bHasEnd = true;
            EndMatch();
        }
    }

    private void QuitMatchConfirm()
    {
        // A standalone wait room returns to the lobby locally; the boss stage and online rooms ask
        // the server to leave the scene.
        if (GlobalDefine.s_CurPlayerLocation != EPlayerLocation.GUILDBOSSSTAGE && WaitRoomLogic.waitRoomlogic.IsStandalone)
            WaitRoomLogic.waitRoomlogic.EnterLobby();
        else
            SceneLogic.Instance.PlayerLeaveSceneReq(false);
    }

    protected void ShowTimeClipPlay()
    {
        // Plays over the match music on the same source, so it must be called after StartMatch has
        // set m_MatchAudio.
        m_MatchAudio.PlayOneShot(m_ShowTimeClip);
    }
    #endregion
    #region EVENT
    protected void AddMatchEvent(TimeEventElement matchEvent)
    {
        // Queued events fire from UpdateMatchEvent once CurrentTime reaches their time.
        m_MatchEvent.Enqueue(matchEvent);
    }

    protected void ClearMatchEvent()
    {
        // Drops every pending event, including the dance-animation events queued by
        // AddPlayDanceAnimation.
        m_MatchEvent.Clear();
    }

    /// <summary>
    /// UpdateMatchEvent
    /// </summary>
    private void UpdateMatchEvent()
    {
        // NextEventTime returns -1 for an empty queue. Otherwise the loop keeps dequeuing while
        // the next time is due, so one long frame can fire several events.
        while (-1 != m_MatchEvent.NextEventTime() && m_fCurrentTime >= m_MatchEvent.NextEventTime())
        {
            // Each handler receives its own element and reads its parameters from it.
            TimeEventElement _eventEle = m_MatchEvent.Dequeue();
            if (null != _eventEle)
                _eventEle.EventHandler(_eventEle);
        }
    }

    /// <summary>
    /// AddPlayDanceAnimation
    /// </summary>
    protected void AddPlayDanceAnimation()
    {
        // The boss stage animates its dance player and the boss; a wait room animates each dancer.
        var playerList = new System.Collections.Generic.List<GamePlayer>();
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            playerList.Add(GBossStageLogic.Instance.DancePlayer.Player);
            playerList.Add(GBossStageLogic.Instance.BossPlayer);
        }
        else
        {
            var dancers = WaitRoomLogic.waitRoomlogic.GetPlayerByStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
            for (int i = 0; i < dancers.Count; ++i)
                playerList.Add(dancers[i].PlayerBody);
        }

        for (int i = 0; i < playerList.Count; ++i)
        {
            GamePlayer player = playerList[i];
            // Gender selects the boy or girl dance-state table, which sets both the timings and
            // the state indexes.
            bool bBoy = player.PlayerAttr.AttrData.Sex == ProtoCs.ESex.Male;
            var _roleAni = bBoy ? PlayerAni.s_BoyDanceStates : PlayerAni.s_GirlDanceStates;
            for (int j = 0; j < _roleAni.Count; j++)
            {
                // Fire time is the state's position plus the stage's Dance offset; for example,
                // position 4.0 with an offset of 2.5 fires at 6.5 s.
                float fAniPos = _roleAni[j].Postion + MatchStageDetail.Dance;
                TimeEventElement _roleAniStart = new TimeEventElement(fAniPos, OnPlayDanceAni);
                // Parameter order is state index, BPM, gender, role id; OnPlayDanceAni reads the
                // role id at index 3, so the order must not change.
                _roleAniStart.PushParam(j);
                _roleAniStart.PushParam(MatchStageDetail.BPM);
                _roleAniStart.PushParam(bBoy);
                _roleAniStart.PushParam(player.PlayerAttr.AttrData.RoleId);
                AddMatchEvent(_roleAniStart);

                // After the last state, one end event is queued at that state's start plus Length
                // times ExitTime; for example, 60 + 8 × 0.9 = 67.2 s.
                if (j == _roleAni.Count - 1)
                {
                    // The end event carries index Count and the role id at index 1, where
                    // OnPlayDanceAniEnd reads it.
                    fAniPos += _roleAni[j].Length * _roleAni[j].ExitTime;
                    TimeEventElement _roleAniEnd = new TimeEventElement(fAniPos, OnPlayDanceAniEnd);
                    _roleAniEnd.PushParam(j + 1);
                    _roleAniEnd.PushParam(player.PlayerAttr.AttrData.RoleId);
                    AddMatchEvent(_roleAniEnd);
                }
            }
        }
    }

    protected void OnPlayDanceAniEnd(TimeEventElement eventEle)
    {
        // The player list is rebuilt when the event fires, so a player missing from the current
        // lists gets nothing.
        var playerList = new System.Collections.Generic.List<GamePlayer>();
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            playerList.Add(GBossStageLogic.Instance.DancePlayer.Player);
            playerList.Add(GBossStageLogic.Instance.BossPlayer);
        }
        else
        {
            var dancers = WaitRoomLogic.waitRoomlogic.GetPlayerByStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
            for (int i = 0; i < dancers.Count; ++i)
                playerList.Add(dancers[i].PlayerBody);
        }

        for (int i = 0; i < playerList.Count; ++i)
        {
            GamePlayer player = playerList[i];
            // Matches on the role id at parameter index 1 and returns that player to standing.
            if ((ulong)eventEle.EventParam[1] == player.PlayerAttr.AttrData.RoleId)
            {
                player.RoleAni.PlayerJustStand();
                break;
            }
        }
    }

    protected void OnPlayDanceAni(TimeEventElement eventEle)
    {
        var playerList = new System.Collections.Generic.List<GamePlayer>();
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE)
        {
            playerList.Add(GBossStageLogic.Instance.DancePlayer.Player);
            playerList.Add(GBossStageLogic.Instance.BossPlayer);
        }
        else
        {
            var dancers = WaitRoomLogic.waitRoomlogic.GetPlayerByStatus(ProtoCs.EDanceScenePlayerStatus.Dancer);
            for (int i = 0; i < dancers.Count; ++i)
                playerList.Add(dancers[i].PlayerBody);
        }

        for (int i = 0; i < playerList.Count; ++i)
        {
            GamePlayer player = playerList[i];
            // Matches on the role id at parameter index 3 and hands the whole element to that
            // player's animator.
            if ((ulong)eventEle.EventParam[3] == player.PlayerAttr.AttrData.RoleId)
            {
                player.RoleAni.OnPlayDanceAni(eventEle);
                break;
            }
        }
    }

    /// <summary>
    /// UpdateTimeInfo
    /// </summary>
    protected void UpdateTimeInfo()
    {
        // Shows elapsed and total match seconds; StartMatch calls this once so the display is set
        // before the first Update.
        if (null != m_MatchBasic)
        {
            m_MatchBasic.UpdateTime(m_fCurrentTime, m_fMatchTime);
        }
    }

    /// <summary>
    /// UpdateSectionInfo
    /// </summary>
    protected void UpdateSectionInfo(int nCurSection, int nMatchSection)
    {
        if (null != m_MatchBasic)
        {
            // Passes the current and total section counts straight to the info panel.
            m_MatchBasic.UpdateSection(nCurSection, nMatchSection);
        }
    }

    /// <summary>
    /// UpdateMarkInfo
    /// </summary>
    protected void UpdateMarkInfo()
    {
        // Unlike the other refreshes, this one also updates the extra panel's combo and
        // consecutive counts.
        if (null != m_MarkBasic)
        {
            m_MarkBasic.RefreshBasicMark(MatchMarkData.RoundMarks);
        }
        if (null != m_TeamMarkBasic)
        {
            m_TeamMarkBasic.RefreshTeamMark(MatchMarkData.TeamMarks, MatchMarkData.RoundMarks);
        }
        if (null != m_GuildBossPanel)
        {
            m_GuildBossPanel.RefreshBasicMark(MatchMarkData.RoundMarks);
        }
        if (null != m_MarkExtera)
        {
            m_MarkExtera.RefreshMarkExtra(MatchMarkData.ComboCount, MatchMarkData.ContinuousPCount);
        }
    }

    /// <summary>
    /// UpdateDanceAni
    /// </summary>
    protected void UpdateDanceAni(EMatchBeatRank eBeatRank)
    {
        // Ranks at or above LIMIT are ignored. MISS plays the main player's miss animation, and
        // any other rank undoes it unless the player is already dancing.
        if (EMatchBeatRank.MATCHBEATRANK_LIMIT > eBeatRank)
        {
            GamePlayer mainPlayer = GamePlayer.MainPlayer;
            if (EMatchBeatRank.MATCHBEATRANK_MISS == eBeatRank)
                mainPlayer.RoleAni.PlayDanceMiss();
            else
            {
                if (!mainPlayer.RoleAni.IsDancing)
                    mainPlayer.RoleAni.UndoPlayDanceMiss();
            }
        }
    }
    #endregion

    /// <summary>
    /// OnHandleEndStageNtf
    /// </summary>
    /// <param name="ntf">ProtoCs.EndStageNtf</param>
    private void OnHandleEndStageNtf(ProtoCs.EndStageNtf ntf)
    {
        // The summary opens with this window's id and the end notice; the waiting tip from
        // EndMatch is hidden.
        UIManager.ShowUISync(EWndID.UI_Summarize, ntf, WndID);
        m_WaittingTip.SetActive(false);
    }

    /// <summary>
    /// OnHandleGuildBattleResultNtf
    /// </summary>
    private void OnHandleGuildBattleResultNtf(ProtoCs.DanceGroupWarChallengeResultNtf ntf)
    {
        UIManager.ShowUISync(EWndID.UI_Summarize, ntf, WndID);
        m_WaittingTip.SetActive(false);
    }

    /// <summary>
    /// OnHandleEndBossStageNtf
    /// </summary>
    /// <param name="ntf">ProtoCs.GuildBossChallengeResultNtf</param>
    private void OnHandleEndBossStageNtf(ProtoCs.GuildBossChallengeResultNtf ntf)
    {
        // A boss challenge result opens the boss summary window instead of the common one.
        UIManager.ShowUISync(EWndID.UI_SummarizeBoss, ntf, WndID);
        m_WaittingTip.SetActive(false);
    }

    /// <summary>
    /// OnHandlePlayerSettingRsp
    /// </summary>
    /// <param name="settingType">ProtoCs.EPlayerSettingType</param>
    private void OnHandlePlayerSettingRsp(ProtoCs.EPlayerSettingType settingType)
    {
        // Only CloseScene and DancePerspective act. The value is read from the stored settings
        // data, not from the response.
        if (settingType == ProtoCs.EPlayerSettingType.CloseScene)
        {
            SetEmptyScene(PlayerSettingsLogic.Instance.GetPlayerSettingsData().GetPlayerSettingsByType(ProtoCs.EPlayerSettingType.CloseScene));
        }
        else if (settingType == ProtoCs.EPlayerSettingType.DancePerspective)
        {
            FixCamera(PlayerSettingsLogic.Instance.GetPlayerSettingsData().GetPlayerSettingsByType(ProtoCs.EPlayerSettingType.DancePerspective));
        }
    }

    /// <summary>
    /// OnHandlePlayerSettingNtf
    /// </summary>
    private void OnHandlePlayerSettingNtf()
    {
        // A settings notice re-applies both the empty-scene and the camera settings.
        SetEmptyScene(PlayerSettingsLogic.Instance.GetPlayerSettingsData().GetPlayerSettingsByType(ProtoCs.EPlayerSettingType.CloseScene));
        FixCamera(PlayerSettingsLogic.Instance.GetPlayerSettingsData().GetPlayerSettingsByType(ProtoCs.EPlayerSettingType.DancePerspective));
    }

    /// <summary>
    /// OnHandlePlayerLeaveNTF
    /// </summary>
    private void OnHandlePlayerLeaveNTF(ulong id)
    {
        // Redraws whichever mark panels exist from the current MatchMarkData.
        if (null != m_MarkBasic)
        {
            m_MarkBasic.RefreshBasicMark(MatchMarkData.RoundMarks);
        }
        if (null != m_TeamMarkBasic)
        {
            m_TeamMarkBasic.RefreshTeamMark(MatchMarkData.TeamMarks, MatchMarkData.RoundMarks);
        }
        if (null != m_GuildBossPanel)
        {
            m_GuildBossPanel.RefreshBasicMark(MatchMarkData.RoundMarks);
        }
    }

    /// <summary>
    /// SetEmptyScene
    /// </summary>
    /// <param name="isEmpty">是否打开清场景</param>
    private void SetEmptyScene(bool isEmpty)
    {
        // Does nothing when no scene behaviour is current.
        if (null != MSceneBehaviour.Current)
        {
            MSceneBehaviour.Current.EmptyScene(isEmpty);
        }
    }

    /// <summary>
    /// FixCamera
    /// </summary>
    /// <param name="isFix">是否固定相机</param>
    private void FixCamera(bool isFix)
    {
        // Does nothing when no scene behaviour is current.
        if (null != MSceneBehaviour.Current)
        {
            MSceneBehaviour.Current.FixCamera(isFix);
        }
    }

    /// <summary>
    /// OnDoUpdate
    /// </summary>
    protected virtual void OnDoUpdate()
    {

    }

    /// <summary>
    /// OnInitDance
    /// </summary>
    protected virtual void OnInitDance()
    {

    }

    /// <summary>
    /// 开始节奏
    /// </summary>
    protected virtual void OnStartMatch()
    {
    }

    /// <summary>
    /// 结束节奏
    /// </summary>
    protected virtual void OnEndMatch()
    {

    }
}
