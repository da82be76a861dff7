using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// One player of a stage's damage ranking.
    /// </summary>
    [ProtoContract]
    public class Damager
    {
        [ProtoMember(1)]
        public ulong RoleId;

        [ProtoMember(2)]
        public ESex sex;

        [ProtoMember(3)]
        public int ScountLevel;

        [ProtoMember(4)]
        public int FightTimes;

        [ProtoMember(5)]
        public int DamageValue;

        /// <summary>
        /// Percent of the stage's damage.
        /// </summary>
        [ProtoMember(6)]
        public float DamageRate;
    }
}
