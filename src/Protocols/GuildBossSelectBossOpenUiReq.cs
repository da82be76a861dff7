/*
 * Asks for the boss selection view of the given role.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossSelectBossOpenUiReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_SELECT_BOSS_OPEN_UI_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;
    }
}
