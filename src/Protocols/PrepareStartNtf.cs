/*
 * Tells the scene to prepare a song: the music id, the stage script text, background, mode,
 * difficulty, play way and a check key.
 */
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// stage is the text of the song's stage script.
    /// </summary>
    [ProtoContract]
    public class PrepareStartNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_SCENE_PREPARE_START_NTF; } }

        [ProtoMember(1)]
        public int musicId;

        [ProtoMember(2)]
        public string stage;

        [ProtoMember(3)]
        public int bgId;

        [ProtoMember(4)]
        public EDanceMode mode;

        [ProtoMember(5)]
        public EDifficulty difficulty;

        [ProtoMember(6)]
        public EPlayWay playway;

        [ProtoMember(7)]
        public int checkKey;
    }
}
