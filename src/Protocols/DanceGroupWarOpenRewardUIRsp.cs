/*
 * Reply to opening the reward UI. It has no fields, only its ID.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarOpenRewardUIRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarOpenRewardUIRsp; } }
    }
}
