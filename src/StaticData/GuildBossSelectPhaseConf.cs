using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// Guild resources a reroll of the boss costs in the select phase.
    /// </summary>
    [ProtoContract]
    public class GuildBossSelectPhaseConf
    {
        /// <summary>
        /// Row id
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Cost of rerolling the egg
        /// </summary>
        [ProtoMember(2)]
        public readonly int SelectBossCostGuildResNum;

        /// <summary>
        /// Cost of rerolling the dance mode
        /// </summary>
        [ProtoMember(3)]
        public readonly int SelectModCostGuildResNum;
    }
}
