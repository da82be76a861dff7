/*
 * Device platforms 1 to 5, after None at 0.
 */
namespace Protocols
{
    public enum EDeviceOS
    {
        None = 0,
        PC = 1,
        MAC = 2,
        Android = 3,
        IOS = 4,
        WP = 5,
    }
}
