/*
 * Announces the current guild boss phase and when the selection, fighting and idle periods end.
 * System is imported for the DateTime fields, which protobuf-net carries on the wire.
 */
using System;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPhaseNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PHASE_NTF; } }

        [ProtoMember(1)]
        public GuildBossPhase Phase;

        [ProtoMember(2)]
        public DateTime SelectEndTime;

        [ProtoMember(3)]
        public DateTime StartEndTime;

        [ProtoMember(4)]
        public DateTime IdleEndTime;
    }
}
