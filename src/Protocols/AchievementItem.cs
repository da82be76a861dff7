using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A player's state of one achievement.
    /// </summary>
    [ProtoContract]
    public class AchievementItem
    {
        [ProtoMember(1)]
        public int achievementId;

        [ProtoMember(2)]
        public EAchievementFlag flag;

        /// <summary>
        /// When it was completed, in seconds since 1970.
        /// </summary>
        [ProtoMember(3)]
        public uint completeDate;
    }
}
