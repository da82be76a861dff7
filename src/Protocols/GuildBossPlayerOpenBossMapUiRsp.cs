/*
 * Boss map reply with the error code, the boss id, remaining health per stage, and the counters
 * FeeFightTimes, AlreayBuyFightTimes, AlreayUseFightTimes and MaxBuyFightTimes. The health map
 * starts empty, so a reply with no stages still reads safely.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Stage health in percent by stage id, the boss and the fight-time counters.
    /// </summary>
    [ProtoContract]
    public class GuildBossPlayerOpenBossMapUiRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_MAP_UI_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public Dictionary<int, float> LeftBloodPerList = new Dictionary<int, float>();

        [ProtoMember(3)]
        public int BossId;

        [ProtoMember(4)]
        public int FeeFightTimes;

        /// <summary>
        /// Same field name as in the buy-fight-times reply, which returns this count after a
        /// purchase.
        /// </summary>
        [ProtoMember(5)]
        public int AlreayBuyFightTimes;

        [ProtoMember(6)]
        public int AlreayUseFightTimes;

        [ProtoMember(7)]
        public int MaxBuyFightTimes;
    }
}
