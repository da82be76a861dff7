using System.Collections.Generic;
using Protocols;

/// <summary>
/// A dancer's automatic emoji. This client shows no emoji face, so the round results it is given change nothing.
/// </summary>
public class MatchAutoEmoji
{
    private EDanceMode m_DanceMode = EDanceMode.None;

    public EDanceMode DanceMode
    {
        get { return m_DanceMode; }
        set { m_DanceMode = value; }
    }

    public void CollectBeatRank(List<BubbleModeRoundInfo> listInfo, ulong playerId)
    {
    }
}
