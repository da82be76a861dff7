/*
 * Damage ranking reply for one stage index: the ranked damagers, then the player's own total
 * damage, damage rate and place. The rank list starts empty rather than null, so a reply with no
 * damagers reads as an empty list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossOpenReportUiRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_OPEN_REPORT_UI_RSP; } }

        [ProtoMember(1)]
        public int StageIndex;

        /// <summary>
        /// In rank order.
        /// </summary>
        [ProtoMember(2)]
        public List<Damager> rank = new List<Damager>();

        [ProtoMember(3)]
        public int MyTotalDamgeValue;

        [ProtoMember(4)]
        public float MyTotalDamgeRate;

        /// <summary>
        /// Negative when unranked.
        /// </summary>
        [ProtoMember(5)]
        public int MyRank;
    }
}
