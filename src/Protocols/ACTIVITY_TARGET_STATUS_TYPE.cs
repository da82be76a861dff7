/*
 * Byte-backed target states 0 to 3, in declaration order.
 */
namespace Protocols
{
    public enum ACTIVITY_TARGET_STATUS_TYPE : byte
    {
        UNOPENED = 0,
        NOTCOMPLETED = 1,
        COMPLETED = 2,
        CLAIMED = 3,
    }
}
