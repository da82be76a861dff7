/*
 * Asks for the remaining guild boss health on each stage for the given role.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerBossBloodReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_BOSS_BLOOD_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;
    }
}
