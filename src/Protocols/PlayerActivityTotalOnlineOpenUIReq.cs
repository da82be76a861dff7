using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Asks for the online state when the online panel opens; the answer is the online state notice.
    /// </summary>
    [ProtoContract]
    public class PlayerActivityTotalOnlineOpenUIReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ACTIVITY_TotalOnline_OPEN_UI_REQ; } }

        [ProtoMember(1)]
        public int activityId;
    }
}
