/*
 * Result of a boss roll: the server's result code and the boss it returns.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossSelectBossRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_SELECT_BOSS_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public BossInfo Boss;
    }
}
