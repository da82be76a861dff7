using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A dancer in a dance scene.
    /// </summary>
    [ProtoContract]
    public class DanceScenePlayerDetailInfo : ScenePlayerDetailInfo
    {
        [ProtoMember(1)]
        public ulong playerId;

        [ProtoMember(2)]
        public EDanceScenePlayerState state;
    }
}
