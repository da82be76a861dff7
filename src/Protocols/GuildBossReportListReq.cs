/*
 * Asks for the guild boss report lines of the given role.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossReportListReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_REPORT_LIST_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;
    }
}
