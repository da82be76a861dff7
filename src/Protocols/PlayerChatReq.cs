/*
 * Sends one chat line on a channel, as text or voice, with the voice length and, for a private
 * line, the receiver's id and name.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class PlayerChatReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_CHAT_PLAYER_CHAT_REQ; } }

        [ProtoMember(1)]
        public EChatChannel Channel;

        [ProtoMember(2)]
        public bool IsVoice;

        /// <summary>
        /// The receiver of a private line; 0 otherwise.
        /// </summary>
        [ProtoMember(3)]
        public ulong ReceiverId;

        /// <summary>
        /// Text and ReceiverName default to empty strings, so they are not null on the sending side
        /// even when left unset.
        /// </summary>
        [ProtoMember(4)]
        public string Text = string.Empty;

        [ProtoMember(5)]
        public string ReceiverName = string.Empty;

        [ProtoMember(6)]
        public int VoiceDuration;
    }
}
