/*
 * Reply to editing the guild war's participating members; its only field is an error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarEditParticipateMemberRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarEditParticipateMemberRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
