/*
 * Reply to the start of a guild war challenge; its only field is the server's result code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarStartChallengeRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarStartChallengeRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
