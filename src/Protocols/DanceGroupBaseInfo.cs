using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A guild as the guild list shows it: rank, name, level, honour, members and leader.
    /// </summary>
    [ProtoContract]
    public class DanceGroupBaseInfo
    {
        [ProtoMember(1)]
        public uint id;

        [ProtoMember(2)]
        public int rank;

        [ProtoMember(3)]
        public string name;

        [ProtoMember(4)]
        public int level;

        [ProtoMember(5)]
        public int curHonor;

        [ProtoMember(6)]
        public int memberCount;

        /// <summary>
        /// The member cap of the guild's level.
        /// </summary>
        [ProtoMember(7)]
        public int MaxMemberCount;

        [ProtoMember(8)]
        public ulong leaderId;

        [ProtoMember(9)]
        public string leaderName;

        [ProtoMember(10)]
        public byte leaderSex;

        [ProtoMember(11)]
        public bool leaderIsVip;

        [ProtoMember(12)]
        public int leaderVipLevel;
    }
}
