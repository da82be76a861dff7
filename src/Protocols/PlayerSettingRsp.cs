/*
 * Returns one setting's type and byte value, in the same shape as the request.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerSettingRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_SETTING_RSP; } }

        [ProtoMember(1)]
        public EPlayerSettingType settingType;

        [ProtoMember(2)]
        public byte settingValue;
    }
}
