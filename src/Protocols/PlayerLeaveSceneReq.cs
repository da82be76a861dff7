/*
 * Asks to leave the current scene; the force flag is passed to the server as is.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerLeaveSceneReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_PLAYER_LEAVE_SCENE_REQ; } }

        [ProtoMember(1)]
        public bool force;
    }
}
