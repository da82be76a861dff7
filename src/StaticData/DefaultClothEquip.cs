using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// The item a body of one sex wears in a slot when nothing is equipped there.
    /// </summary>
    [ProtoContract]
    public class DefaultClothEquip
    {
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// An ESex value.
        /// </summary>
        [ProtoMember(2)]
        public readonly int Sex;

        /// <summary>
        /// An EItemType value.
        /// </summary>
        [ProtoMember(3)]
        public readonly int Type;

        [ProtoMember(4)]
        public readonly int ItemId;
    }
}
