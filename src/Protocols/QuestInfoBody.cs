namespace Protocols
{
    /// <summary>
    /// A quest the player holds: its template and its AcceptedQuestStatus value.
    /// </summary>
    public class QuestInfoBody
    {
        public int TemplateId;

        public byte Status;
    }
}
