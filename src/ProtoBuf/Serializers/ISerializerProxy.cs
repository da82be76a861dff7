namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Lets a wrapper hand out the serializer it stands for, so callers can reach the underlying
    /// IProtoSerializer.
    /// </summary>
    internal interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
