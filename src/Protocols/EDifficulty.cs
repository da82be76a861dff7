/*
 * Difficulties 1 to 3 between None 0 and Max 4.
 */
namespace Protocols
{
    public enum EDifficulty
    {
        None = 0,
        Easy = 1,
        Normal = 2,
        Hard = 3,
        Max = 4,
    }
}
