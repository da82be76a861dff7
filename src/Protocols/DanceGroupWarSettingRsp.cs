/*
 * Reply to a guild war setting change, holding just an error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarSettingRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarSettingRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
