using Protocols;
using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// A guild boss: name, egg, stars and the look of its avatar.
    /// </summary>
    [ProtoContract]
    public class GuildBossBossRewardConf
    {
        /// <summary>
        /// Boss id
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Name
        /// </summary>
        [ProtoMember(2)]
        public readonly string Name = string.Empty;

        /// <summary>
        /// Egg stars
        /// </summary>
        [ProtoMember(3)]
        public readonly int Star;

        /// <summary>
        /// Egg element (BossEggElement)
        /// </summary>
        [ProtoMember(4)]
        public readonly int Egg;

        /// <summary>
        /// Sex of the boss avatar
        /// </summary>
        [ProtoMember(5)]
        public readonly ESex Sex;
    }
}
