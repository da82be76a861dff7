using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A player the friend window shows.
    /// </summary>
    [ProtoContract]
    public class FriendInfo
    {
        [ProtoMember(1)]
        public ulong id;

        [ProtoMember(2)]
        public string name;

        [ProtoMember(3)]
        public ESex sex;

        [ProtoMember(4)]
        public bool isVIP;

        [ProtoMember(5)]
        public int vipLevel;
    }
}
