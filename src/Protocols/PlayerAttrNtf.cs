using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The player's role id and attributes under the server's key names, as PlayerAttrData.Merge reads them.
    /// </summary>
    [ProtoContract]
    public class PlayerAttrNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_PLAYER_ATTR_NTF; } }

        [ProtoMember(1)]
        public ulong roleId;

        [ProtoMember(2)]
        public Dictionary<string, string> attrs = new Dictionary<string, string>();
    }
}
