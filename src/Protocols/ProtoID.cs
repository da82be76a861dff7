namespace Protocols
{
    /// <summary>
    /// The id of each message on the wire.
    /// </summary>
    public enum ProtoID : ushort
    {
        None = 0,
    }
}
