/*
 * Asks for the scouting reward view of the given role.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerOpenRewardUiReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_REWARD_UI_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;
    }
}
