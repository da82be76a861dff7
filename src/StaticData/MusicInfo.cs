using ProtoBuf;

namespace StaticData
{
    /// <summary>
    /// 歌曲表数据
    /// </summary>
    [ProtoContract]
    public class MusicInfo
    {
        /// <summary>
        /// 歌曲编号
        /// </summary>
        [ProtoMember(1)]
        public readonly int Id;
        /// <summary>
        /// 歌名
        /// </summary>
        [ProtoMember(2)]
        public readonly string MusicName = string.Empty;
        /// <summary>
        /// 歌手
        /// </summary>
        [ProtoMember(3)]
        public readonly string SongerName = string.Empty;
        /// <summary>
        /// 歌曲资源名(音乐 "Music/" + 资源名，舞蹈 "Dance/" + 资源名)
        /// </summary>
        [ProtoMember(4)]
        public readonly string SongResName = string.Empty;
    }
}
