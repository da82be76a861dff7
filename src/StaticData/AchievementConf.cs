using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// An achievement: its name, row kind, medal and sort priority.
    /// </summary>
    [ProtoContract]
    public class AchievementConf
    {
        [ProtoMember(1)]
        public readonly int Id;

        [ProtoMember(2)]
        public readonly string Name;

        /// <summary>
        /// Which row prefab shows it.
        /// </summary>
        [ProtoMember(3)]
        public readonly int Type;

        /// <summary>
        /// The medal it awards; 0 for none.
        /// </summary>
        [ProtoMember(4)]
        public readonly int MedalId;

        /// <summary>
        /// Lower sorts first among the uncompleted.
        /// </summary>
        [ProtoMember(5)]
        public readonly int Priority;
    }
}
