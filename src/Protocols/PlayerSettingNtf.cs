/*
 * A player's settings as byte key and value pairs; the map starts empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerSettingNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_SETTING_NTF; } }

        [ProtoMember(1)]
        public Dictionary<byte, byte> settings = new Dictionary<byte, byte>();
    }
}
