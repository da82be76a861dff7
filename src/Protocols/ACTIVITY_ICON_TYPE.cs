/*
 * Two icon kinds numbered 1 and 2; none is 0, so the default value names no member.
 */
namespace Protocols
{
    public enum ACTIVITY_ICON_TYPE
    {
        DOUBLE_WEEKEND = 1,
        SEVENDAY_CARNIVAL = 2,
    }
}
