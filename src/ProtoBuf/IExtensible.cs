namespace ProtoBuf
{
    /// <summary>
    /// Represents an extendable protocol-buffer member.
    /// </summary>
    public interface IExtensible
    {
        /// <summary>
        /// When createIfMissing is false, callers should be ready for no extension object to come
        /// back.
        /// </summary>
        IExtension GetExtensionObject(bool createIfMissing);
    }
}
