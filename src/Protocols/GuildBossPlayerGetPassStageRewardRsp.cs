/*
 * Result code of a pass reward claim; the reply has no other field.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerGetPassStageRewardRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_GET_PASS_STAGE_REWARD_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;
    }
}
