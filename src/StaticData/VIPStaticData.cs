using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// VIP等级表数据
    /// </summary>
    [ProtoContract]
    public class VIPStaticData
    {
        /// <summary>
        /// VIP等级
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;
        /// <summary>
        /// 商城折扣, 价格乘数 (1 不打折, 0.9 九折)
        /// </summary>
        [ProtoMember(2)]
        public readonly float VipDiscount;
    }
}
