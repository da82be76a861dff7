/*
 * Routes a dance scene's player requests and server notices. A state change is handled by the wait
 * room itself when the room is standalone, and otherwise sent to the server. A leave request is
 * sent to the server in every case. The notices bound in RegistLogicMsg are passed to
 * GBossStageLogic only while the player is in the guild boss lobby or stage, and are ignored
 * otherwise.
 */
using Protocols;

/// <summary>
/// The player's requests in a dance scene. A standalone room has no server, so the room answers them itself.
/// </summary>
public class SceneLogic : LogicModule
{
    private static SceneLogic s_Instance;
    /// <summary>
    /// The single instance is created on the first read of Instance, and later reads return that
    /// same object.
    /// </summary>
    public static SceneLogic Instance { get { return s_Instance ?? (s_Instance = new SceneLogic()); } }

    /// <summary>
    /// A player on the boss map or on a boss stage is in a guild boss stage's scene.
    /// </summary>
    private static bool InGuildBoss
    {
        get
        {
            // The global location is read again for each notice, so a notice that arrives after
            // the player has left both locations is dropped.
            return GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSLOBBY
                || GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE;
        }
    }

    /// <summary>
    /// The scene's notices go to the logic of the scene the player is in.
    /// </summary>
    public override void RegistLogicMsg()
    {
        // Each protocol id is bound to one handler below; a handler runs only when its id arrives.
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_SCENE_PLAYER_JOIN_SCENE_RSP, OnHandlePlayerJoinSceneRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_SCENE_PLAYER_CHANGE_STATE_IN_SCENE_NTF, OnHandlePlayerChangeStateInSceneNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_SCENE_PREPARE_START_NTF, OnHandlePrepareStartNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_SCENE_START_STAGE_NTF, OnHandleStartStageNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_SCENE_PLAYER_CHANGE_MUSIC_NTF, OnHandlePlayerChangeMusicNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_SCENE_PLAYER_LEAVE_SCENE_NTF, OnHandlePlayerLeaveSceneNtf);
    }

    public void PlayerChangeStateInSceneReq(EDanceScenePlayerState state)
    {
        // A standalone room has no server, so the wait room applies the new state at once and no
        // request is sent.
        if (WaitRoomLogic.waitRoomlogic.IsStandalone)
        {
            WaitRoomLogic.waitRoomlogic.OnStandaloneChangeState(state);
        }
        else
        {
            PlayerChangeStateInSceneReq req = new PlayerChangeStateInSceneReq();
            req.state = state;
            ClientNet.SendMessage(req);
        }
    }

    public void PlayerLeaveSceneReq(bool force)
    {
        PlayerLeaveSceneReq req = new PlayerLeaveSceneReq();
        req.force = force;
        // Force is passed on unchanged, and the request is sent even in a standalone room.
        ClientNet.SendMessage(req);
    }

    private void OnHandlePlayerJoinSceneRsp(Protocol netMsg)
    {
        if (InGuildBoss)
        {
            // The body is cast with as, so a body of another type reaches the handler as null.
            GBossStageLogic.Instance.OnHandlePlayerJoinSceneRsp(netMsg.GetBody() as PlayerJoinSceneRsp);
        }
    }

    private void OnHandlePlayerChangeStateInSceneNtf(Protocol netMsg)
    {
        if (InGuildBoss)
        {
            GBossStageLogic.Instance.OnHandleChangePlayerStateNtf(netMsg.GetBody() as PlayerChangeStateInSceneNtf);
        }
    }

    private void OnHandlePrepareStartNtf(Protocol netMsg)
    {
        if (InGuildBoss)
        {
            GBossStageLogic.Instance.OnHandlePrepareStartNtf(netMsg.GetBody() as PrepareStartNtf);
        }
    }

    private void OnHandleStartStageNtf(Protocol netMsg)
    {
        if (InGuildBoss)
        {
            // The start notice's body is not read; the handler only needs to know that the stage
            // has started.
            GBossStageLogic.Instance.OnHandleStartStageNtf();
        }
    }

    private void OnHandlePlayerChangeMusicNtf(Protocol netMsg)
    {
        if (InGuildBoss)
        {
            GBossStageLogic.Instance.OnHandleChangeMusic(netMsg.GetBody() as PlayerChangeMusicNtf);
        }
    }

    private void OnHandlePlayerLeaveSceneNtf(Protocol netMsg)
    {
        if (InGuildBoss)
        {
            // Only the leaving player's id is passed on from the notice body.
            GBossStageLogic.Instance.OnHandleLeaveScene((netMsg.GetBody() as PlayerLeaveSceneNtf).playerId);
        }
    }
}
