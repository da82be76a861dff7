/*
 * Asks to roll the guild boss for a role, with Select choosing the egg, the mode, or both.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossSelectBossReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_SELECT_BOSS_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;

        [ProtoMember(2)]
        public SelectBossActor Select;
    }
}
