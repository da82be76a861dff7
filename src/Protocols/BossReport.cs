using System;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// One line of the guild boss report, filed by stage.
    /// </summary>
    [ProtoContract]
    public class BossReport
    {
        [ProtoMember(1)]
        public int StageIndex;

        [ProtoMember(2)]
        public ReportType type;

        [ProtoMember(3)]
        public DateTime dt;

        [ProtoMember(4)]
        public string RoleName = string.Empty;

        [ProtoMember(5)]
        public EDifficulty Difficult;

        [ProtoMember(6)]
        public string MusicName = string.Empty;

        [ProtoMember(7)]
        public int DamageVaule;
    }
}
