/*
 * Asks for one stage's reward view for a role, naming the stage id.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerOpenStageRewardReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_STAGE_REWARD_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;

        [ProtoMember(2)]
        public int StageId;
    }
}
