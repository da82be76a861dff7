/*
 * Asks for the damage ranking of one guild boss stage, chosen by its stage index.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossOpenReportUiReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_OPEN_REPORT_UI_REQ; } }

        [ProtoMember(1)]
        public int StageIndex;
    }
}
