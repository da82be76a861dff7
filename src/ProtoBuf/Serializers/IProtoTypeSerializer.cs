using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Adds object creation and lifecycle callbacks to a plain serializer; check HasCallbacks
    /// before calling Callback.
    /// </summary>
    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(TypeModel.CallbackType callbackType);
        /// <summary>
        /// Check this before calling CreateInstance, because some types cannot be built by the
        /// serializer.
        /// </summary>
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }
}
