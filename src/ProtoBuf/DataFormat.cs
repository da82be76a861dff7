namespace ProtoBuf
{
    /// <summary>
    /// Specifies the method used to process field values.
    /// </summary>
    public enum DataFormat
    {
        /// <summary>
        /// The default format, based on the natural format for the platform.
        /// </summary>
        Default,
        /// <summary>
        /// Variable-length encoding using a little-endian format, with zig-zag encoding to represent negative numbers;
        /// a 32-bit value will use between 1 and 5 bytes
        /// </summary>
        ZigZag,
        /// <summary>
        /// Variable-length encoding using a little-endian format; a 32-bit value will use between 1 and 5 bytes
        /// </summary>
        TwosComplement,
        /// <summary>
        /// Fixed-length encoding; a 32-bit value will use 4 bytes
        /// </summary>
        FixedSize,
        /// <summary>
        /// Indicates that the value is not a primitive value, but the start or end token of an encapsulated group
        /// </summary>
        Group
    }
}
