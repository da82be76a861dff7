using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// A quest the player holds: its template and its AcceptedQuestStatus value.
    /// </summary>
    [ProtoContract]
    public class QuestInfoBody
    {
        [ProtoMember(1)]
        public int TemplateId;

        [ProtoMember(2)]
        public byte Status;
    }
}
