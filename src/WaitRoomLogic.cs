using System.Collections.Generic;
using Protocols;

/// <summary>
/// The dance room the player is in. A standalone room (the tutorial) runs on this client alone: the main player
/// is its one dancer and the room answers the player's state requests as the server would.
/// </summary>
public class WaitRoomLogic
{
    private static WaitRoomLogic s_Instance;
    public static WaitRoomLogic waitRoomlogic { get { return s_Instance ?? (s_Instance = new WaitRoomLogic()); } }

    private DanceSceneBriefInfoNtf m_BriefInfo;
    private List<RoomPlayer> m_RoomPlayers = new List<RoomPlayer>();
    private RoomPlayer m_MyInfo;
    private bool m_bStandalone = false;

    public DanceSceneBriefInfoNtf BriefInfo { get { return m_BriefInfo; } }
    public RoomPlayer MyInfo { get { return m_MyInfo; } }
    public bool IsStandalone { get { return m_bStandalone; } }
    /// <summary>
    /// Every dancer for himself, no teams: so is the standalone room, the only room entered here.
    /// </summary>
    public bool IsFreedom { get { return m_bStandalone; } }

    public List<RoomPlayer> GetPlayerByStatus(EDanceScenePlayerStatus status)
    {
        List<RoomPlayer> players = new List<RoomPlayer>();
        for (int i = 0; i < m_RoomPlayers.Count; i++)
        {
            if (m_RoomPlayers[i].IsStatus(status))
                players.Add(m_RoomPlayers[i]);
        }
        return players;
    }

    /// <summary>
    /// Enters a standalone room for the song and stage: the main player dances alone, with no teams.
    /// </summary>
    public void EnterStandaloneRoom(DanceSceneMutableInfo info, string stageData)
    {
        m_BriefInfo = new DanceSceneBriefInfoNtf();
        m_BriefInfo.info = info;

        DanceScenePlayerDetailInfo playerInfo = new DanceScenePlayerDetailInfo();
        playerInfo.playerId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        playerInfo.state = EDanceScenePlayerState.Wait;
        m_MyInfo = new RoomPlayer(playerInfo, GamePlayer.MainPlayer, EDanceScenePlayerStatus.Dancer);
        m_RoomPlayers.Clear();
        m_RoomPlayers.Add(m_MyInfo);
        m_bStandalone = true;

        MatchLogic.matchlogic.MatchStageData = stageData;
        MatchLogic.matchlogic.MatchMusicInfo = MusicData.GetMusicInfoByID(info.musicId);
        PlayerAni.PrepareDanceRoomAni(MatchLogic.matchlogic.MatchMusicInfo.SongResName);
    }

    /// <summary>
    /// The standalone room's answer to the player's state request: with its only dancer ready (ToStart), the
    /// song starts.
    /// </summary>
    public void OnStandaloneChangeState(EDanceScenePlayerState state)
    {
        m_MyInfo.PlayerInfo.state = state;
        if (state == EDanceScenePlayerState.ToStart)
            EventManager.BroadcastU2UEvent("U2U_WaitingRoom_StartMatch");
    }

    /// <summary>
    /// Leaves the room for the dance lobby: the room and its windows close.
    /// </summary>
    public void EnterLobby()
    {
        m_BriefInfo = null;
        m_RoomPlayers.Clear();
        m_MyInfo = null;
        m_bStandalone = false;
        GlobalDefine.s_CurPlayerLocation = EPlayerLocation.DANCELOBBY;
        UIManager.DestroyAllUI();
    }
}
