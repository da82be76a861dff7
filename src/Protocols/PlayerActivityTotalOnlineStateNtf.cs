using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The state of the total-online activity: whether it runs, the seconds online so far and each tier's status, in tier order.
    /// </summary>
    [ProtoContract]
    public class PlayerActivityTotalOnlineStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ACTIVITY_TotalOnline_STATE_NTF; } }

        [ProtoMember(1)]
        public int activityId;

        [ProtoMember(2)]
        public bool isOpening;

        [ProtoMember(3)]
        public int curTotalOnlineSeconds;

        [ProtoMember(4)]
        public List<ACTIVITY_TARGET_STATUS_TYPE> targetStatus = new List<ACTIVITY_TARGET_STATUS_TYPE>();
    }
}
