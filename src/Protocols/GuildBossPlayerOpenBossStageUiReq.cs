/*
 * Asks to open one guild boss stage for a role; the reply returns a stage id with an error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerOpenBossStageUiReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_STAGE_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;

        [ProtoMember(2)]
        public int StageId;
    }
}
