using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 展览馆衣橱表数据：按性别、等级和分组陈列的服饰
    /// </summary>
    [ProtoContract]
    public class CostumeOrnament
    {
        /// <summary>
        /// 编号
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;
        /// <summary>
        /// 性别，(int)ESex
        /// </summary>
        [ProtoMember(2)]
        public readonly int Sex;
        /// <summary>
        /// 等级，(int)EExhibitionLevel
        /// </summary>
        [ProtoMember(3)]
        public readonly int Level;
        /// <summary>
        /// 分组，(int)EExhibitonGroupType
        /// </summary>
        [ProtoMember(4)]
        public readonly int GroupType;
        /// <summary>
        /// 物品编号
        /// </summary>
        [ProtoMember(5)]
        public readonly int GoodsId;
        /// <summary>
        /// 是否绝版
        /// </summary>
        [ProtoMember(6)]
        public readonly bool IsOutPrint;
        /// <summary>
        /// 活动类型，(int)EActivityGoodsType，0为无
        /// </summary>
        [ProtoMember(7)]
        public readonly int ActivityId;
        /// <summary>
        /// 当前活动开始时间
        /// </summary>
        [ProtoMember(8)]
        public readonly string CurActivBegTime = string.Empty;
        /// <summary>
        /// 当前活动结束时间
        /// </summary>
        [ProtoMember(9)]
        public readonly string CurActivEndTime = string.Empty;
    }
}
