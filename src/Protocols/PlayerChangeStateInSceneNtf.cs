/*
 * Tells that one player in the scene, named by id, moved to a new dance scene state.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerChangeStateInSceneNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_PLAYER_CHANGE_STATE_IN_SCENE_NTF; } }

        [ProtoMember(1)]
        public ulong playerId;

        [ProtoMember(2)]
        public EDanceScenePlayerState state;
    }
}
