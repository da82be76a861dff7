/*
 * Notice that carries a dance scene's per-song settings, in the same DanceSceneMutableInfo shape
 * that a song change uses.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceSceneBriefInfoNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_DANCE_SCENE_BRIEF_INFO_NTF; } }

        [ProtoMember(1)]
        public DanceSceneMutableInfo info;
    }
}
