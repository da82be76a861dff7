using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// A tier of the total-consumption activity.
    /// </summary>
    [ProtoContract]
    public class TotalConsumptionConf
    {
        /// <summary>
        /// The tier, sent as the claim's target.
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        [ProtoMember(2)]
        public readonly int ActivityId;

        /// <summary>
        /// The amount to spend.
        /// </summary>
        [ProtoMember(3)]
        public readonly int TotalConsumption;

        /// <summary>
        /// The items a male player gets, as RewardItem reads them.
        /// </summary>
        [ProtoMember(4)]
        public readonly string MaleRewardItem;

        /// <summary>
        /// The items a female player gets.
        /// </summary>
        [ProtoMember(5)]
        public readonly string FemaleRewardItem;

        /// <summary>
        /// The resources both sexes get; null when none.
        /// </summary>
        [ProtoMember(6)]
        public readonly string RewardResource;
    }
}
