using System.Collections;
using Protocols;
using StaticData;
using UnityEngine;

/// <summary>
/// The match about to be danced: its song, the song's music and the stage data (the stage script, one entry a
/// line, that the match window's stage parses; README, Stage data). Passes the match notices on to the window.
/// </summary>
public class MatchLogic : LogicModule
{
    private static MatchLogic s_Instance;
    public static MatchLogic matchlogic { get { return s_Instance ?? (s_Instance = new MatchLogic()); } }

    private string m_MatchStageData;
    private MusicInfo m_MatchMusicInfo;
    private AudioClip m_MatchMusicClip;
    // 已加载音乐的歌曲
    private MusicInfo m_ClipMusicInfo;

    public string MatchStageData
    {
        get { return m_MatchStageData; }
        set { m_MatchStageData = value; }
    }

    public MusicInfo MatchMusicInfo
    {
        get { return m_MatchMusicInfo; }
        set { m_MatchMusicInfo = value; }
    }

    public AudioClip MatchMusicClip { get { return m_MatchMusicClip; } }

    public override void RegistLogicMsg()
    {
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_MATCH_SYNC_ROUND_MARK_NTF, OnSyncRoundMarkNtf);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_SCENE_END_STAGE_NTF, OnEndStageNtf);
    }

    /// <summary>
    /// Loads the song's music ("Music/" + SongResName).
    /// </summary>
    public IEnumerator PrepareMatchMusic()
    {
        m_MatchMusicClip = Resources.Load<AudioClip>("Music/" + m_MatchMusicInfo.SongResName);
        m_ClipMusicInfo = m_MatchMusicInfo;
        yield return null;
    }

    /// <summary>
    /// Readies the match as its window loads: the music, unless it was loaded with the stage.
    /// </summary>
    public IEnumerator OnPrepareMatch()
    {
        if (m_ClipMusicInfo != m_MatchMusicInfo)
        {
            IEnumerator itor = PrepareMatchMusic();
            while (itor.MoveNext())
                yield return null;
        }
    }

    private void OnSyncRoundMarkNtf(Protocol netMsg)
    {
        EventManager.BroadcastL2UEvent<SyncRoundMarkNtf>("L2U_MatchMark_SyncRoundMarkNtf", netMsg.GetBody() as SyncRoundMarkNtf);
    }

    private void OnEndStageNtf(Protocol netMsg)
    {
        EventManager.BroadcastL2UEvent<EndStageNtf>("L2U_Common_EndStageNtf", netMsg.GetBody() as EndStageNtf);
    }
}
