using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The result of one note of a round: its rank, how it was played, and for held notes the mid checks and end rank.
    /// </summary>
    [ProtoContract]
    public class BubbleModeRoundInfo
    {
        [ProtoMember(1)]
        public ERoundRank rank;

        [ProtoMember(2)]
        public EBubbleOpera opera;

        [ProtoMember(3)]
        public int midRankCount;

        [ProtoMember(4)]
        public ERoundRank endRank;
    }
}
