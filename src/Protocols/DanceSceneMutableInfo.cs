using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// The dance scene's settings that change from song to song.
    /// </summary>
    [ProtoContract]
    public class DanceSceneMutableInfo
    {
        [ProtoMember(1)]
        public int backgroundId;

        [ProtoMember(2)]
        public EDifficulty difficulty;

        [ProtoMember(3)]
        public EDanceMode mode;

        [ProtoMember(4)]
        public int musicId;

        [ProtoMember(5)]
        public int playCheckCode;

        [ProtoMember(6)]
        public EPlayWay playWay;
    }
}
