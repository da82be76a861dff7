/*
 * Scouting reward view: the result code, a claimed flag per reward id, and the guild and player
 * scouting figures.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerOpenRewardUiRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_REWARD_UI_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        /// <summary>
        /// This map has no initializer, so it stays null when nothing for it is received.
        /// </summary>
        [ProtoMember(2)]
        public Dictionary<int, bool> ScountGetRewardRecord;

        [ProtoMember(3)]
        public GuildBossScoutInfo ScoutInfo;
    }
}
