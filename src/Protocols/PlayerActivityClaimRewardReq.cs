using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Claims the reward of one tier of an activity.
    /// </summary>
    [ProtoContract]
    public class PlayerActivityClaimRewardReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ACTIVITY_CLAIM_REWARD_REQ; } }

        [ProtoMember(1)]
        public int activityId;

        [ProtoMember(2)]
        public int targetId;
    }
}
