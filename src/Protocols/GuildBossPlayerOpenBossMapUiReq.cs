/*
 * Asks for the guild boss map data of the given role.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerOpenBossMapUiReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_MAP_UI_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;
    }
}
