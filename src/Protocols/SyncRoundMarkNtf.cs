using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A dancer's mark for one round (0 a missed round), with the notes it was made of.
    /// </summary>
    [ProtoContract]
    public class SyncRoundMarkNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_MATCH_SYNC_ROUND_MARK_NTF; } }

        [ProtoMember(1)]
        public ulong id;

        [ProtoMember(2)]
        public int mark;

        [ProtoMember(3)]
        public List<BubbleModeRoundInfo> listInfo = new List<BubbleModeRoundInfo>();

        [ProtoMember(4)]
        public TeamId teamId;
    }
}
