/*
 * Builds a PlayerChatReq from the caller's channel, receiver, text and voice fields and hands it
 * to ClientNet's one connection. The method returns once the request is sent, and the single
 * instance is created on first access.
 */
using Protocols;

/// <summary>
/// The chat: sends the player's lines to a channel.
/// </summary>
public class ChatLogic
{
    static ChatLogic s_Instance;

    public static ChatLogic Instance
    {
        get
        {
            return s_Instance ?? (s_Instance = new ChatLogic());
        }
    }

    public void SendPlayerChatReq(EChatChannel channel, bool isVoice, ulong receiverId, string text, string receiverName, int voiceDuration)
    {
        PlayerChatReq req = new PlayerChatReq();
        req.Channel = channel;
        req.IsVoice = isVoice;
        req.ReceiverId = receiverId;
        req.Text = text;
        req.ReceiverName = receiverName;
        req.VoiceDuration = voiceDuration;
        ClientNet.SendMessage(req);
    }
}
