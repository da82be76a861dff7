/*
 * Notice that the scene's song changed, carrying the new per-song settings.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerChangeMusicNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_PLAYER_CHANGE_MUSIC_NTF; } }

        [ProtoMember(1)]
        public DanceSceneMutableInfo info;
    }
}
