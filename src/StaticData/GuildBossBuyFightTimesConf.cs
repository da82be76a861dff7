using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// The price of one bought fight time.
    /// </summary>
    [ProtoContract]
    public class GuildBossBuyFightTimesConf
    {
        /// <summary>
        /// Which purchase this is, counted from 1
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Currency id
        /// </summary>
        [ProtoMember(2)]
        public readonly int CostMoneyType;

        /// <summary>
        /// Price
        /// </summary>
        [ProtoMember(3)]
        public readonly int CoustMoneyNum;
    }
}
