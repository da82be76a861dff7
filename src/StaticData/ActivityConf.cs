using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// An activity: its description and when it runs.
    /// </summary>
    [ProtoContract]
    public class ActivityConf
    {
        [ProtoMember(1)]
        public readonly int Id;

        [ProtoMember(2)]
        public readonly string Description;

        [ProtoMember(3)]
        public readonly string BeginTime;

        [ProtoMember(4)]
        public readonly string EndTime;
    }
}
