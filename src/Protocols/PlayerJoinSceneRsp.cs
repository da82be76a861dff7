using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// sceneInfo is null when the join brings no scene.
    /// </summary>
    [ProtoContract]
    public class PlayerJoinSceneRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_PLAYER_JOIN_SCENE_RSP; } }

        [ProtoMember(1)]
        public SceneInfo sceneInfo;
    }
}
