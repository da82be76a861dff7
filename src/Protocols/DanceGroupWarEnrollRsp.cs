/*
 * Reply message for guild war enrolment, carrying only an error code at tag 1.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarEnrollRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarEnrollRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
