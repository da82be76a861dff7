using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Every dancer is ready: the song starts.
    /// </summary>
    [ProtoContract]
    public class StartStageNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_START_STAGE_NTF; } }
    }
}
