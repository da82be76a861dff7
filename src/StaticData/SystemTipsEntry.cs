using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// A text of the game, looked up by its key.
    /// </summary>
    [ProtoContract]
    public class SystemTipsEntry
    {
        [ProtoMember(1)]
        public readonly string Key = string.Empty;

        /// <summary>
        /// May hold {0}, {1}... for the arguments.
        /// </summary>
        [ProtoMember(2)]
        public readonly string Text = string.Empty;
    }
}
