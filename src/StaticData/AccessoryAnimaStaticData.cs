using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 挂件动画表数据，按物品编号
    /// </summary>
    [ProtoContract]
    public class AccessoryAnimaStaticData
    {
        /// <summary>
        /// 物品编号
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;
        /// <summary>
        /// 站立动画名
        /// </summary>
        [ProtoMember(2)]
        public readonly string Animation1 = string.Empty;
    }
}
