/*
 * Byte-backed group states 0 to 2; None is the default.
 */
namespace Protocols
{
    public enum DanceGroupStatus : byte
    {
        None = 0,
        Normal = 1,
        Dismissing = 2,
    }
}
