/*
 * Notice of the guild war's current phase. It carries the begin and end times of the enrol,
 * prepare and start periods, whether the guild has enrolled, and a job.
 */
using System;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarPhaseNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarPhaseStateNtf; } }

        [ProtoMember(1)]
        public DanceGroupWarPhase phase;

        /// <summary>
        /// Members 2 to 7 pair up as the begin and end of three periods. The tag numbers, not the
        /// field order, fix the wire layout.
        /// </summary>
        [ProtoMember(2)]
        public DateTime enrollBeginTime;

        [ProtoMember(3)]
        public DateTime enrollEndTime;

        [ProtoMember(4)]
        public DateTime prepareBeginTime;

        [ProtoMember(5)]
        public DateTime prepareEndTime;

        [ProtoMember(6)]
        public DateTime startBeginTime;

        [ProtoMember(7)]
        public DateTime startEndTime;

        [ProtoMember(8)]
        public bool enroll;

        [ProtoMember(9)]
        public EDGJob job;
    }
}
