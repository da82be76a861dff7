/*
 * Notice for the prepare UI whose only field, tag 1, is an error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarPrepareUIStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarPrepareUIStateNtf; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
