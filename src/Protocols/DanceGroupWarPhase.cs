/*
 * Six war phases numbered 0 to 5 in declaration order.
 */
namespace Protocols
{
    public enum DanceGroupWarPhase
    {
        UnOpened = 0,
        Enroll = 1,
        Prepare = 2,
        PrepareFinished = 3,
        Start = 4,
        Closed = 5,
    }
}
