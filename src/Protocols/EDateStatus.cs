/*
 * Uint-backed date states 0 to 4, marked with protobuf-net's ProtoContract attribute for
 * serialization.
 */
namespace Protocols
{
    [ProtoBuf.ProtoContract]
    public enum EDateStatus : uint
    {
        DateStatusInit = 0,
        DateStatusInvited = 1,
        DateStatusBeInvited = 2,
        DateStatusAccepted = 3,
        DateStatusDressUp = 4,
    }
}
