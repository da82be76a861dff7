/*
 * Reply to opening a stage: the server's result code and the stage id it refers to.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerOpenBossStageUiRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_STAGE_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public int StageId;
    }
}
