using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 物品表数据
    /// </summary>
    [ProtoContract]
    public class ItemStaticData
    {
    }
}
