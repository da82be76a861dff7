namespace ProtoBuf
{
    /// <summary>
    /// Describes the level of automatic mapping of a type to protocol-buffer semantics.
    /// </summary>
    public enum ImplicitFields
    {
        /// <summary>
        /// No members are mapped by default; members must be explicitly annotated
        /// </summary>
        None = 0,
        /// <summary>
        /// All public properties/fields are implicitly mapped
        /// </summary>
        AllPublic = 1,
        /// <summary>
        /// All public and non-public properties/fields are implicitly mapped
        /// </summary>
        AllFields = 2

    }
}
