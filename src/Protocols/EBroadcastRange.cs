/*
 * Broadcast ranges 1 to 6 between None 0 and Max 7.
 */
namespace Protocols
{
    public enum EBroadcastRange
    {
        None = 0,
        Private = 1,
        Room = 2,
        City = 3,
        GameLine = 4,
        World = 5,
        DanceGroup = 6,
        Max = 7,
    }
}
