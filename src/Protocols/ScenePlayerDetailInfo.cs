using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A player in a scene; each kind of scene sends its own subclass.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(10, typeof(DanceScenePlayerDetailInfo))]
    public class ScenePlayerDetailInfo
    {
    }
}
