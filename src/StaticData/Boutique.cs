using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 展览馆精品套装表数据
    /// </summary>
    [ProtoContract]
    public class Boutique
    {
        /// <summary>
        /// 套装编号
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
        /// 梦幻套装的物品编号，以'|'分隔
        /// </summary>
        [ProtoMember(4)]
        public readonly string DreamSuit = string.Empty;
        /// <summary>
        /// 稀有部件的物品编号，以'|'分隔
        /// </summary>
        [ProtoMember(5)]
        public readonly string RarePart = string.Empty;
        /// <summary>
        /// 彩色饰品的物品编号，以'|'分隔
        /// </summary>
        [ProtoMember(6)]
        public readonly string ColorOrmt = string.Empty;
        /// <summary>
        /// 展示动作，1到4
        /// </summary>
        [ProtoMember(7)]
        public readonly int AnimationId;
    }
}
