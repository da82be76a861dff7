using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// Boss is null while no boss has been chosen this week.
    /// </summary>
    [ProtoContract]
    public class GuildBossSelectBossOpenUiRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_SELECT_BOSS_OPEN_UI_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public BossInfo Boss;
    }
}
