using System;
using System.Collections.Generic;
using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 商城商品表数据
    /// </summary>
    [ProtoContract]
    public class MomoGoods
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;
        /// <summary>
        /// 物品编号
        /// </summary>
        [ProtoMember(2)]
        public readonly int ItemId;
        /// <summary>
        /// 不可购买
        /// </summary>
        [ProtoMember(3)]
        public readonly bool IsNoSell;
        /// <summary>
        /// 支付方式: 1 陌陌币, 2 代金券
        /// </summary>
        [ProtoMember(4)]
        public readonly int PayType;
        /// <summary>
        /// 各时限或数量的价格
        /// </summary>
        [ProtoMember(5)]
        public readonly List<TimerOrCountData> listTimerOrCountData = new List<TimerOrCountData>();
        /// <summary>
        /// 折扣, 原价的百分比, 小于100为打折
        /// </summary>
        [ProtoMember(6)]
        public readonly int Discount;
        /// <summary>
        /// 折扣开始时间
        /// </summary>
        [ProtoMember(7)]
        public readonly DateTime DiscountBeginTime;
        /// <summary>
        /// 折扣结束时间
        /// </summary>
        [ProtoMember(8)]
        public readonly DateTime DiscountEndTime;
    }
}
