/*
 * Reply to opening the guild war main UI, holding just an error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarMainUIRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarOpenMainUIRsp; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
