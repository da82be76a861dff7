using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// The reward a guild's scout level adds to each stage reward.
    /// </summary>
    [ProtoContract]
    public class GuildBossGroupScountConf
    {
        /// <summary>
        /// The guild's scout level
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Reward of male players
        /// </summary>
        [ProtoMember(2)]
        public readonly string MaleRewareItem = string.Empty;

        /// <summary>
        /// Reward of female players
        /// </summary>
        [ProtoMember(3)]
        public readonly string FemaleRewareItem = string.Empty;
    }
}
