/*
 * Pushes report lines for one stage index; report has no initializer and stays null when none are
 * sent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossReportNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_REPORT_NTF; } }

        [ProtoMember(1)]
        public int StageIndex;

        [ProtoMember(2)]
        public List<BossReport> report;
    }
}
