using System.Collections.Generic;
using Protocols;

/// <summary>
/// The marks of a match: each dancer's and each team's total from the server's round marks, and the local
/// player's combo and run of Perfects from the beats judged here.
/// </summary>
public class MatchMarkBase
{
    // 已结算的轮次
    protected int m_nCheckIndex = 0;

    private Dictionary<ulong, int> m_RoundMarks = new Dictionary<ulong, int>();
    private Dictionary<TeamId, int> m_TeamMarks = new Dictionary<TeamId, int>();
    private int m_nComboCount = 0;
    private int m_nContinuousPCount = 0;

    /// <summary>
    /// Each dancer's total mark, by player id.
    /// </summary>
    public Dictionary<ulong, int> RoundMarks { get { return m_RoundMarks; } }
    /// <summary>
    /// Each team's total mark.
    /// </summary>
    public Dictionary<TeamId, int> TeamMarks { get { return m_TeamMarks; } }
    /// <summary>
    /// Beats hit in a row (a Miss ends the run).
    /// </summary>
    public int ComboCount { get { return m_nComboCount; } }
    /// <summary>
    /// Perfects in a row.
    /// </summary>
    public int ContinuousPCount { get { return m_nContinuousPCount; } }

    /// <summary>
    /// Starts the marks of a new song.
    /// </summary>
    public void InitMatchMark(int playCheckCode, EDifficulty difficulty, EPlayWay playWay, int musicId)
    {
        m_nCheckIndex = 0;
        m_RoundMarks.Clear();
        m_TeamMarks.Clear();
        m_nComboCount = 0;
        m_nContinuousPCount = 0;
    }

    public void SyncRoundMark(SyncRoundMarkNtf ntf)
    {
        int mark;
        m_RoundMarks.TryGetValue(ntf.id, out mark);
        m_RoundMarks[ntf.id] = mark + ntf.mark;

        if (ntf.teamId != TeamId.None)
        {
            m_TeamMarks.TryGetValue(ntf.teamId, out mark);
            m_TeamMarks[ntf.teamId] = mark + ntf.mark;
        }
    }

    protected void CollectBeatRank(EMatchBeatRank eBeatRank)
    {
        if (eBeatRank == EMatchBeatRank.MATCHBEATRANK_MISS)
            m_nComboCount = 0;
        else
            m_nComboCount++;

        if (eBeatRank == EMatchBeatRank.MATCHBEATRANK_PERFECT)
            m_nContinuousPCount++;
        else
            m_nContinuousPCount = 0;
    }

    /// <summary>
    /// Counts nCount mid-hold checks of a held note, each judged at the note's rank.
    /// </summary>
    protected void CollectMidRank(EMatchBeatRank eBeatRank, int nCount)
    {
        for (int i = 0; i < nCount; i++)
        {
            CollectBeatRank(eBeatRank);
        }
    }
}
