using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 物品表数据
    /// </summary>
    [ProtoContract]
    public class ItemStaticData
    {
        /// <summary>
        /// 物品编号
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;
        /// <summary>
        /// 名称
        /// </summary>
        [ProtoMember(2)]
        public readonly string Name = string.Empty;
        /// <summary>
        /// 穿戴部位，(int)EItemType
        /// </summary>
        [ProtoMember(3)]
        public readonly int Type;
        /// <summary>
        /// 性别，(int)ESex，或通用
        /// </summary>
        [ProtoMember(4)]
        public readonly int Sex;
        /// <summary>
        /// 模型资源名
        /// </summary>
        [ProtoMember(5)]
        public readonly string ModuleName = string.Empty;
        /// <summary>
        /// 光效编号，以';'分隔，编号即资源名
        /// </summary>
        [ProtoMember(6)]
        public readonly string EffectInfo = string.Empty;

        /// <summary>
        /// 是否可穿戴：部位在None和Max之间
        /// </summary>
        public bool IsEquip()
        {
            return Type > (int)EItemType.None && Type < (int)EItemType.Max;
        }
    }
}
