using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A player's base information as the server lists it.
    /// </summary>
    [ProtoContract]
    public class PlayerBaseInfo
    {
    }
}
