/*
 * Notice for the ranking list UI. It has no fields, only its message ID.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarRankingListUIStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarRankingListUIStateNtf; } }
    }
}
