namespace ProtoBuf
{
    /// <summary>
    /// Specifies the type of length prefix written before a message.
    /// </summary>
    public enum PrefixStyle
    {
        /// <summary>
        /// No length prefix is used
        /// </summary>
        None = 0,
        /// <summary>
        /// The length prefix is a base-128 variable-length integer
        /// </summary>
        Base128 = 1,
        /// <summary>
        /// The length prefix is a fixed 32-bit little-endian integer
        /// </summary>
        Fixed32 = 2,
        /// <summary>
        /// The length prefix is a fixed 32-bit big-endian integer
        /// </summary>
        Fixed32BigEndian = 3
    }

}
