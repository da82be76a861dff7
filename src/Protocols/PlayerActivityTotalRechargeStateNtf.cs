using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The state of the total-recharge activity: the player's total and each tier's status, in tier order.
    /// </summary>
    [ProtoContract]
    public class PlayerActivityTotalRechargeStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ACTIVITY_TotalRecharge_STATE_NTF; } }

        [ProtoMember(1)]
        public int activityId;

        [ProtoMember(2)]
        public int curTotalRecharge;

        [ProtoMember(3)]
        public List<ACTIVITY_TARGET_STATUS_TYPE> targetStatus = new List<ACTIVITY_TARGET_STATUS_TYPE>();
    }
}
