using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Applies to join a guild.
    /// </summary>
    [ProtoContract]
    public class PlayerApplyJoinDanceGroupReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_APPLY_JOIN_DANCEGROUP_REQ; } }

        [ProtoMember(1)]
        public uint id;
    }
}
