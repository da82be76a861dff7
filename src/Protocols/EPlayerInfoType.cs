/*
 * Info kinds 1 to 3, after None at 0.
 */
namespace Protocols
{
    public enum EPlayerInfoType
    {
        None = 0,
        SystemSetting = 1,
        Attr = 2,
        Buff = 3,
    }
}
