using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The scouting done: the guild's scout level and the player's own scout experience.
    /// </summary>
    [ProtoContract]
    public class GuildBossScoutInfo
    {
        [ProtoMember(1)]
        public int GuildScoutsLevel;

        [ProtoMember(2)]
        public int MyTotalScoutsExp;
    }
}
