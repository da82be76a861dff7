namespace Protocols
{
    /// <summary>
    /// Base of every message body: each message states once the id it travels under.
    /// </summary>
    public abstract class ProtoBody
    {
        public abstract ProtoID ID { get; }
    }
}
