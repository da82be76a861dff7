/*
 * Firework levels 0 to 2; Free, 0, is the default.
 */
namespace Protocols
{
    public enum EFireWorkLevel
    {
        Free = 0,
        Normal = 1,
        Advance = 2,
    }
}
