/*
 * Achievement list notice; achievements starts empty, so readers need no null check when the
 * server sends none.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The local player's achievements.
    /// </summary>
    [ProtoContract]
    public class PlayerAchievementListNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ACHIEVEMENT_LIST_NTF; } }

        [ProtoMember(1)]
        public List<AchievementItem> achievements = new List<AchievementItem>();
    }
}
