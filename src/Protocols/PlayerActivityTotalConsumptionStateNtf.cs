using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The state of the total-consumption activity: the player's total and each tier's status, in tier order.
    /// </summary>
    [ProtoContract]
    public class PlayerActivityTotalConsumptionStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ACTIVITY_TotalConsumption_STATE_NTF; } }

        [ProtoMember(1)]
        public int activityId;

        [ProtoMember(2)]
        public int curTotalConsumption;

        [ProtoMember(3)]
        public List<ACTIVITY_TARGET_STATUS_TYPE> targetStatus = new List<ACTIVITY_TARGET_STATUS_TYPE>();
    }
}
