/*
 * Asks to buy guild boss fight times for the given role.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerBuyFightTimesReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_BUY_FIGHT_TIMES_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;
    }
}
