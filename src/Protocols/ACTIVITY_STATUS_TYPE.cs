/*
 * Byte-backed activity states 0 to 3, with DELETED as the default 0.
 */
namespace Protocols
{
    public enum ACTIVITY_STATUS_TYPE : byte
    {
        DELETED = 0,
        UNOPENED = 1,
        OPENING = 2,
        CLOSED = 3,
    }
}
