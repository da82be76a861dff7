/*
 * Reply to opening the guild war enrolment UI, holding just an error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarOpenEnrollUIRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarOpenEnrollUIRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
