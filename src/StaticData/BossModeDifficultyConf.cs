using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// Guild boss stage settings for one dance mode and difficulty.
    /// </summary>
    [ProtoContract]
    public class BossModeDifficultyConf
    {
        /// <summary>
        /// Row id
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Dance mode (EDanceMode)
        /// </summary>
        [ProtoMember(2)]
        public readonly int ModeId;

        /// <summary>
        /// Difficulty (EDifficulty)
        /// </summary>
        [ProtoMember(3)]
        public readonly int DifficultyId;
    }
}
