using Protocols;

/// <summary>
/// A player in the dance room: the room's record of it, its body in the scene and its role (dancer, audience...).
/// </summary>
public class RoomPlayer
{
    private DanceScenePlayerDetailInfo m_PlayerInfo;
    private GamePlayer m_PlayerBody;
    private EDanceScenePlayerStatus m_Status;

    public RoomPlayer(DanceScenePlayerDetailInfo playerInfo, GamePlayer playerBody, EDanceScenePlayerStatus status)
    {
        m_PlayerInfo = playerInfo;
        m_PlayerBody = playerBody;
        m_Status = status;
    }

    public DanceScenePlayerDetailInfo PlayerInfo { get { return m_PlayerInfo; } }
    public GamePlayer PlayerBody { get { return m_PlayerBody; } }

    public bool IsStatus(EDanceScenePlayerStatus status)
    {
        return m_Status == status;
    }
}
