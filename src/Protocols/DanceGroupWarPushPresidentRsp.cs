/*
 * Reply message for pushing the president, carrying only an error code at tag 1.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarPushPresidentRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarPushPresidentRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
