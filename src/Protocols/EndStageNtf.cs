using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Every dancer has finished the song: the results can be shown.
    /// </summary>
    [ProtoContract]
    public class EndStageNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_END_STAGE_NTF; } }
    }
}
