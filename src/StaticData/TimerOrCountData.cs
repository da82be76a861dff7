using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 商品的一个价格选项 (按时限或按数量)
    /// </summary>
    [ProtoContract]
    public class TimerOrCountData
    {
        /// <summary>
        /// 价格
        /// </summary>
        [ProtoMember(1)]
        public readonly int price;
    }
}
