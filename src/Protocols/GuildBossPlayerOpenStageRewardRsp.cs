/*
 * Stage reward view: the result code, the stage id, the pass-reward claim flag and the scouting
 * figures. Only IsGetWinRecord tells whether the reward was already taken; the scouting figures
 * come in the same GuildBossScoutInfo shape as the reward view.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerOpenStageRewardRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_STAGE_REWARD_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public int StageId;

        /// <summary>
        /// The stage's pass reward was already claimed.
        /// </summary>
        [ProtoMember(3)]
        public bool IsGetWinRecord;

        [ProtoMember(4)]
        public GuildBossScoutInfo ScoutInfo;
    }
}
