/*
 * Guild boss report lines; the list starts empty, so a reply with no reports gives an empty list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossReportListRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_REPORT_LIST_RSP; } }

        [ProtoMember(1)]
        public List<BossReport> reports = new List<BossReport>();
    }
}
