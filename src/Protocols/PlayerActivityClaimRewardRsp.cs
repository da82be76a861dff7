using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The answer to a claim: the tier is claimed unless errCode says otherwise.
    /// </summary>
    [ProtoContract]
    public class PlayerActivityClaimRewardRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ACTIVITY_CLAIM_REWARD_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public int activityId;

        [ProtoMember(3)]
        public int targetId;
    }
}
