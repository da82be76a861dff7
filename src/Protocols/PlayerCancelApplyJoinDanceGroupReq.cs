using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Withdraws the application to a guild.
    /// </summary>
    [ProtoContract]
    public class PlayerCancelApplyJoinDanceGroupReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_CANCEL_APPLY_JOIN_DANCEGROUP_REQ; } }

        [ProtoMember(1)]
        public uint id;
    }
}
