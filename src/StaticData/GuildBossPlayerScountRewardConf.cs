using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// A player's scouting reward, reached with enough scout experience.
    /// </summary>
    [ProtoContract]
    public class GuildBossPlayerScountRewardConf
    {
        /// <summary>
        /// Row id
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Scout experience needed
        /// </summary>
        [ProtoMember(2)]
        public readonly int ScountValue;

        /// <summary>
        /// Reward of male players
        /// </summary>
        [ProtoMember(3)]
        public readonly string MaleRewared = string.Empty;

        /// <summary>
        /// Reward of female players
        /// </summary>
        [ProtoMember(4)]
        public readonly string FemaleRewared = string.Empty;
    }
}
