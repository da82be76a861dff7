/********************************************************************************
 *	文件名：	MedalEntry.cs
 *
 *	功能说明：勋章表数据结构
*********************************************************************************/
using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 勋章表数据
    /// </summary>
    [ProtoContract]
    public class MedalEntry
    {
        /// <summary>
        /// 编号，内部使用
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;
        /// <summary>
        /// 名称
        /// </summary>
        [ProtoMember(2)]
        public readonly string Name = string.Empty;
        /// <summary>
        /// 描述
        /// </summary>
        [ProtoMember(3)]
        public readonly string Desc = string.Empty;
        /// <summary>
        /// 图标名
        /// </summary>
        [ProtoMember(4)]
        public readonly string Icon = string.Empty;
        /// <summary>
        /// 图标路径
        /// </summary>
        [ProtoMember(5)]
        public readonly string IconPath = string.Empty;
        /// <summary>
        /// 用来排序的优先级，越大越靠前
        /// </summary>
        [ProtoMember(6)]
        public readonly int Priority = 0;
    }
}
