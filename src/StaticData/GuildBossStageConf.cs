using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// One stage of a guild boss.
    /// </summary>
    [ProtoContract]
    public class GuildBossStageConf
    {
        /// <summary>
        /// Row id
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Boss
        /// </summary>
        [ProtoMember(2)]
        public readonly int BossId;

        /// <summary>
        /// Stage of that boss, from 1
        /// </summary>
        [ProtoMember(3)]
        public readonly int StageId;

        /// <summary>
        /// Boss health on this stage
        /// </summary>
        [ProtoMember(4)]
        public readonly int Blood;

        /// <summary>
        /// Pass reward of male players
        /// </summary>
        [ProtoMember(5)]
        public readonly string MaleRewared = string.Empty;

        /// <summary>
        /// Pass reward of female players
        /// </summary>
        [ProtoMember(6)]
        public readonly string FemaleRewared = string.Empty;
    }
}
