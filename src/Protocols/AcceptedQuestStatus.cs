/*
 * Byte-backed quest states 0 to 4, with None as the default.
 */
namespace Protocols
{
    public enum AcceptedQuestStatus : byte
    {
        None = 0,
        Acceptable = 1,
        InProgress = 2,
        Completed = 3,
        Submitted = 4,
    }
}
