/*
 * Drives the client side of a guild boss dance stage. GBossStageLogic is a lazily created
 * singleton LogicModule whose public handlers take server messages. A join-scene response or a
 * prepare-start notice fills SceneBriefInfo and DancePlayer. The prepare-start path then runs the
 * LoadScene coroutine, which loads the stage scene, prepares the match music, spawns BossPlayer
 * and opens the UI for the dance mode. Leaving the scene destroys the boss player and then either
 * asks the server for the boss map UI or returns to the world.
 */
using System.Collections;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;

/// <summary>
/// Pairs the stage record of the one dancer tracked on a guild boss stage with its GamePlayer;
/// InitStageData fills Player only with the main player.
/// </summary>
public class GBossStagePlayerInfo
{
    DanceScenePlayerDetailInfo m_PlayerInfo;
    public DanceScenePlayerDetailInfo PlayerStageInfo
    {
        get { return m_PlayerInfo; }
        set { m_PlayerInfo = value; }
    }

    GamePlayer m_GamePlayer;
    public GamePlayer Player
    {
        get { return m_GamePlayer; }
        set
        {
            m_GamePlayer = value;
        }
    }
    /// <summary>
    /// Drops the stage record and hands Player to GamePlayer.DestoryPlayer; after InitStageData
    /// succeeds, Player is GamePlayer.MainPlayer, so this call passes the main player itself.
    /// </summary>
    public void ClearAssertData()
    {
        m_PlayerInfo = null;
        GamePlayer.DestoryPlayer(Player);
    }
}

public class GBossStageLogic : LogicModule
{
    /// <summary>
    /// Created on first access of Instance; the instance is never replaced, so its fields carry
    /// over until they are overwritten.
    /// </summary>
    static GBossStageLogic s_GBossStageLogic;

    public static GBossStageLogic Instance
    {
        get
        {
            if (s_GBossStageLogic == null)
            {
                s_GBossStageLogic = new GBossStageLogic();
            }
            return s_GBossStageLogic;
        }
    }

    public int GBossBloodValue { get; set; }
    public int StageId { get; set; }

    /// <summary>
    /// Set by LoadScene once the stage scene and music are ready; ClearLogicData destroys it.
    /// </summary>
    public GamePlayer BossPlayer;
    /// <summary>
    /// The InitSceneBriefInfo overloads fill this object field by field rather than replacing it,
    /// so any holder of the reference sees later updates.
    /// </summary>
    public DanceSceneMutableInfo SceneBriefInfo = new DanceSceneMutableInfo();
    public GBossStagePlayerInfo DancePlayer = new GBossStagePlayerInfo();

    /// <summary>
    /// Scans every BossModeDifficultyConf in the static data on each read and returns the first
    /// whose ModeId and DifficultyId equal the current mode and difficulty cast to int, or null
    /// when none matches; for example, mode 2 with difficulty 1 needs a row with ModeId 2 and
    /// DifficultyId 1.
    /// </summary>
    public BossModeDifficultyConf GetBossModeDiffConf
    {
        get
        {          
            var enumer = StaticData.StaticDataVisitor.Instance.GetDataEnumerator<BossModeDifficultyConf>();
            var itor = enumer.GetEnumerator();
            while (itor.MoveNext())
            {
                var temp = itor.Current;
                if (temp != null && temp.ModeId == (int)SceneBriefInfo.mode
                    && temp.DifficultyId == (int)SceneBriefInfo.difficulty)
                {
                    return temp;
                }
            }
            return null;
        }
    }

    public override void RegistLogicMsg()
    {
        // Only the challenge result notice goes through the message table; the other On...
        // handlers are public methods not registered here.
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_GUILDBOSS_CHALLENGE_RESULT_NTF, OnHandleEndBossStageNtf);
    }

    /// <summary>
    /// Destroys only the boss body made by LoadScene; the dancer held in DancePlayer is not
    /// touched.
    /// </summary>
    public override void ClearLogicData()
    {
        if (BossPlayer != null)
        {
            GamePlayer.DestoryPlayer(BossPlayer);
        }
    }

    public void OnHandlePlayerJoinSceneRsp(PlayerJoinSceneRsp rsp)
    {
        // A response without sceneInfo leaves the stage data and the player location unchanged.
        if (rsp.sceneInfo != null)
        {
            InitStageData(rsp);
            GlobalDefine.s_CurPlayerLocation = EPlayerLocation.GUILDBOSSSTAGE;
        }
    }

    private void OnHandleEndBossStageNtf(Protocol netMsg)
    {
        var body = (netMsg.GetBody() as GuildBossChallengeResultNtf);

        // DONT_REQUIRE_LISTENER lets the result go out even when no UI has subscribed.
        EventManager.BroadcastU2UEvent<GuildBossChallengeResultNtf>("L2U_GuildBossChallengeResultNTF", body, MessengerMode.DONT_REQUIRE_LISTENER);
    }

    /// <summary>
    /// Assumes briefInfo is set; without it the next line throws.
    /// </summary>
    private void InitStageData(Protocols.PlayerJoinSceneRsp rsp)
    {
        var sceneInfo = rsp.sceneInfo.briefInfo;

        var briefInfo = sceneInfo.info;

        // Copies mode, difficulty, music and background so that GetBossModeDiffConf and LoadScene
        // read the joined scene's settings.
        InitSceneBriefInfo(briefInfo);

        var playerInfo = rsp.sceneInfo.listPlayerInfo;

        // Only the first listed player is read; an empty list or a role id other than the main
        // player's is logged, and DancePlayer.Player is left unchanged.
        if(playerInfo != null && playerInfo.Count > 0)
        {
            DancePlayer.PlayerStageInfo = playerInfo[0] as DanceScenePlayerDetailInfo;

            if(DancePlayer.PlayerStageInfo != null)
            {
                if(DancePlayer.PlayerStageInfo.playerId == GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId)
                {
                    DancePlayer.Player = GamePlayer.MainPlayer;
                }
                else{
                    Debug.LogError("InitStageData()  dancePlayerinfo error  is not MainPlayer");
                }
            }
            else
            {
                Debug.LogError("InitStageData() convert ScenePlayerDetailInfo to DanceScenePlayerDetailInfo error");
            }
        }
        else
        {
            Debug.LogError("InitStageData() have not get playerinfo");
        }
    }

    /// <summary>
    /// The two overloads copy the same six fields from different message shapes: the scene's
    /// mutable info (on join or music change) and the prepare-start notice, whose fields use other
    /// names (bgId, playway, checkKey).
    /// </summary>
    private void InitSceneBriefInfo(DanceSceneMutableInfo info)
    {
        SceneBriefInfo.backgroundId = info.backgroundId;

        SceneBriefInfo.difficulty = info.difficulty;

        SceneBriefInfo.mode = info.mode;

        SceneBriefInfo.musicId = info.musicId;

        SceneBriefInfo.playCheckCode = info.playCheckCode;

        SceneBriefInfo.playWay = info.playWay;
    }

    private void InitSceneBriefInfo(PrepareStartNtf ntf)
    {
        SceneBriefInfo.backgroundId = ntf.bgId;

        SceneBriefInfo.musicId = ntf.musicId;

        SceneBriefInfo.mode = ntf.mode;

        SceneBriefInfo.difficulty = ntf.difficulty;

        SceneBriefInfo.playWay = ntf.playway;

        SceneBriefInfo.playCheckCode = ntf.checkKey;
    }

    public void OnHandleChangePlayerStateNtf(PlayerChangeStateInSceneNtf ntf)
    {
        // Precondition: PlayerStageInfo must already be set by InitStageData. State changes for
        // other players are ignored.
        if (DancePlayer.PlayerStageInfo.playerId == ntf.playerId)
        {
            DancePlayer.PlayerStageInfo.state = ntf.state;
        }
    }

    #region Msg

    public void OnHandlePrepareStartNtf(PrepareStartNtf ntf)
    {
        // This first lookup only decides whether the waiting room UI is told about the notice.
        var musicInfo = MusicData.GetMusicInfoByID(ntf.musicId);

        if (musicInfo != null)
        {
            MatchLogic.matchlogic.MatchMusicInfo = musicInfo;
            Messenger<PrepareStartNtf>.Broadcast("L2U_WaitingRoom_PrepareStartNtf", ntf, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        // Music icons are released before the music info is fetched again for the load path below.
        MusicData.RelaseMusicIcon();

        MatchLogic.matchlogic.MatchStageData = ntf.stage;

        // Must run before LoadScene starts, because the coroutine picks the scene and the mode UI
        // from SceneBriefInfo.
        InitSceneBriefInfo(ntf);

        MatchLogic.matchlogic.MatchMusicInfo = MusicData.GetMusicInfoByID(ntf.musicId);

        // Without music data for the id, no scene load starts and the location stays as it was;
        // only an error is logged.
        if (MatchLogic.matchlogic.MatchMusicInfo != null)
        {
            GameMain.maingame.StartCoroutine(LoadScene());
            GlobalDefine.s_CurPlayerLocation = EPlayerLocation.GUILDBOSSSTAGE;
            PlayerAni.PrepareDanceRoomAni(MatchLogic.matchlogic.MatchMusicInfo.SongResName);
        }
        else
        {
            Debug.LogError("music.bytes have not the musicID:" + ntf.musicId);
        }
    }

    public void OnHandleStartStageNtf()
    {
        EventManager.BroadcastU2UEvent("U2U_WaitingRoom_StartMatch", MessengerMode.DONT_REQUIRE_LISTENER);
    }

    /// <summary>
    /// Runs behind the loading screen in a fixed order: stage scene, match music, boss body, camera
    /// and entrance setup, then the mode UI. Each nested iterator is stepped once per frame, so
    /// each step finishes before the next one begins.
    /// </summary>
    private IEnumerator LoadScene()
    {
        SceneLoadingControl.ShowLoading(true);

        UIManager.DestroyAllUI();

        AnimationLoader.ReleaseWaitRoomAni();

        IEnumerator itor = null;

        // A backgroundId outside these four loads no scene; the stage goes on in the current one.
        switch ((EDanceScene)SceneBriefInfo.backgroundId)
        {
            case EDanceScene.Circus:
                itor = SceneLoader.LoadStageScene("Circus");
                break;
            case EDanceScene.SweetingWorld:
                itor = SceneLoader.LoadStageScene("Teddy");
                break;
            case EDanceScene.Basketball:
                itor = SceneLoader.LoadStageScene("Basketball");
                break;
            case EDanceScene.Subway:
                itor = SceneLoader.LoadStageScene("ditie");
                break;
        }

        while (itor != null && itor.MoveNext())
        {
            yield return null;
        }

        itor = MatchLogic.matchlogic.PrepareMatchMusic();

        while (itor.MoveNext())
        {
            yield return null;
        }

        // The boss is built from GuildBossLogic's attribute data with its role id set to
        // ulong.MaxValue, and its body is created on the scene body layer.
        PlayerAttrData attrData = GuildBossLogic.Instance.BossAttrData;
        attrData.SetRoleId(ulong.MaxValue);
        Instance.BossPlayer = GamePlayer.CreatePlayer(attrData, false);

        itor = Instance.BossPlayer.CreateBody(EGameLayer.Player_SceneBody);

        while (itor.MoveNext())
        {
            yield return null;
        }

        // Shows the scene body and title layers and hides the UI body and UI layers on the scene
        // camera; when no scene behaviour is current, this and the entrance iterator are skipped.
        if (MSceneBehaviour.Current != null)
        {
            MSceneBehaviour.Current.ChangeCameraMask(new EGameLayer[] { EGameLayer.Player_SceneBody, EGameLayer.Player_Title }, true);
            MSceneBehaviour.Current.ChangeCameraMask(new EGameLayer[] { EGameLayer.Player_UIBody, EGameLayer.UI }, false);
            itor = MSceneBehaviour.Current.PlayerEnterGuildBossStage();

            while (itor.MoveNext())
            {
                yield return null;
            }
        }

        // A mode other than these four opens no mode UI, and itor keeps the already finished
        // earlier iterator, so the loop below ends at once.
        switch (SceneBriefInfo.mode)
        {
            case EDanceMode.Audition:
                itor = UIManager.ShowUIAsync(EWndID.UI_AuditionMode);
                break;
            case EDanceMode.Karaoke:
                itor = UIManager.ShowUIAsync(EWndID.UI_KTVMode);
                break;
            case EDanceMode.Bubble:
                itor = UIManager.ShowUIAsync(EWndID.UI_BubbleMode);
                break;
            case EDanceMode.Beatup:
                itor = UIManager.ShowUIAsync(EWndID.UI_BeatupMode);
                break;
        }

        while (itor != null && itor.MoveNext())
        {
            yield return null;
        }

        SceneLoadingControl.ShowLoading(false);
    }

    /// <summary>
    /// A music change only refreshes SceneBriefInfo; no scene or UI reload happens here.
    /// </summary>
    public void OnHandleChangeMusic(PlayerChangeMusicNtf ntf)
    {
        var info = ntf.info;

        InitSceneBriefInfo(info);
    }

    /// <summary>
    /// Leave notices for other players are ignored. For the main player, a positive DanceGroupId
    /// clears the boss player, shows a wait for the open-boss-map response and sends the request
    /// with the role id; otherwise GuildBossLogic returns the player to the world UI.
    /// </summary>
    public void OnHandleLeaveScene(ulong leavePlayerId)
    {
        if (leavePlayerId == GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId)
        {
            if (GamePlayer.MainPlayer.PlayerAttr.AttrData.DanceGroupId > 0)
            {
                ClearLogicData();
                NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_MAP_UI_RSP);
                GuildBossPlayerOpenBossMapUiReq req = new GuildBossPlayerOpenBossMapUiReq();
                req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
                ClientNet.SendMessage(req);
            }
            else
            {
                GameMain.maingame.StartCoroutine(GuildBossLogic.Instance.BackToWorld(EWndID.UI_World));
            }
        }
    }
    #endregion
}
