using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// A currency or resource item and its text.
    /// </summary>
    [ProtoContract]
    public class SpecialItemResStaticData
    {
        /// <summary>
        /// Currency id
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;

        /// <summary>
        /// Text shown after an amount of it
        /// </summary>
        [ProtoMember(2)]
        public readonly string Res = string.Empty;
    }
}
