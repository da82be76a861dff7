/// <summary>
/// The rank of one judged beat. MISS (0) to PERFECT (4) match ERoundRank; LIMIT (5) is one past them.
/// </summary>
public enum EMatchBeatRank
{
    MATCHBEATRANK_MISS = 0,
    MATCHBEATRANK_BAD = 1,
    MATCHBEATRANK_GOOD = 2,
    MATCHBEATRANK_GREAT = 3,
    MATCHBEATRANK_PERFECT = 4,
    MATCHBEATRANK_LIMIT = 5,
}
