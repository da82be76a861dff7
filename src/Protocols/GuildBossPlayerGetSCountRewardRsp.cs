/*
 * Result of a scouting reward claim: an error code, such as GuildBoss_ScountNotEnough, and the
 * reward's Id.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerGetSCountRewardRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_GET_SOCUNT_REWARD_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public int Id;
    }
}
