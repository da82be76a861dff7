/*
 * Notice for the stage info UI. It has no fields, only its message ID.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarStageInfoUIStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarStageInfoUIStateNtf; } }
    }
}
