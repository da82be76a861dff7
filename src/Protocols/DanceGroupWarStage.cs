using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// One stage of the guild war as the main UI notice lists it.
    /// </summary>
    [ProtoContract]
    public class DanceGroupWarStage
    {
        [ProtoMember(1)]
        public int stageId;

        [ProtoMember(2)]
        public string stageName;

        [ProtoMember(3)]
        public string stageResourceName;
    }
}
