/*
 * Asks to set the sender's own dance scene state; no player id is sent.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerChangeStateInSceneReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_PLAYER_CHANGE_STATE_IN_SCENE_REQ; } }

        [ProtoMember(1)]
        public EDanceScenePlayerState state;
    }
}
