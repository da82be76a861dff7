/*
 * Player statuses 0 to 5, with None as the default 0.
 */
namespace Protocols
{
    public enum EDanceScenePlayerStatus
    {
        None = 0,
        Host = 1,
        Guest = 2,
        Judge = 3,
        Dancer = 4,
        Audiance = 5,
    }
}
