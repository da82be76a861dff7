/*
 * Notice for the participating member list. It has no fields, only its message ID.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarParticipateMemberListStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarParticipateMemberListStateNtf; } }
    }
}
