/*
 * Asks to change one setting, sending its setting type and the new byte value.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerSettingReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_SETTING_REQ; } }

        [ProtoMember(1)]
        public EPlayerSettingType settingType;

        [ProtoMember(2)]
        public byte settingValue;
    }
}
