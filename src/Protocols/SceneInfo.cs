using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A scene as a join reply carries it: its settings and the players in it.
    /// </summary>
    [ProtoContract]
    public class SceneInfo
    {
        [ProtoMember(1)]
        public DanceSceneBriefInfoNtf briefInfo;

        [ProtoMember(2)]
        public List<ScenePlayerDetailInfo> listPlayerInfo = new List<ScenePlayerDetailInfo>();
    }
}
