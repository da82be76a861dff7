/*
 * Tells that the player with this id left the scene.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerLeaveSceneNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_PLAYER_LEAVE_SCENE_NTF; } }

        [ProtoMember(1)]
        public ulong playerId;
    }
}
