using System.Collections.Generic;
using Protocols;

/// <summary>
/// A dancer's automatic emoji: after each round it takes the face of the round's worst beat, shown until the next round.
/// </summary>
public class MatchAutoEmoji
{
    private EDanceMode m_DanceMode = EDanceMode.None;
    // 最近一轮最差的节拍(无轮次时为Max)
    private ERoundRank m_RoundRank = ERoundRank.Max;

    public EDanceMode DanceMode
    {
        get { return m_DanceMode; }
        set { m_DanceMode = value; }
    }

    public void CollectBeatRank(List<BubbleModeRoundInfo> listInfo, ulong playerId)
    {
        // Only the bubble mode sends the beats of a round.
        if (m_DanceMode != EDanceMode.Bubble)
            return;

        m_RoundRank = ERoundRank.Max;
        for (int i = 0; i < listInfo.Count; i++)
        {
            if (listInfo[i].rank < m_RoundRank)
                m_RoundRank = listInfo[i].rank;
        }
    }
}
