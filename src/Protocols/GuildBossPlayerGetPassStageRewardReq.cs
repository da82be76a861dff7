/*
 * Claims the pass reward of one guild boss stage for a role, sending the stage's configuration Id
 * and its StageId as separate fields.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerGetPassStageRewardReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_GET_PASS_STAGE_REWARD_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;

        /// <summary>
        /// The stage's GuildBossStageConf id.
        /// </summary>
        [ProtoMember(2)]
        public int Id;

        [ProtoMember(3)]
        public int StageId;
    }
}
