/*
 * Reply message whose only field, protobuf tag 1, is an error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarChallengeRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarChallengeRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
