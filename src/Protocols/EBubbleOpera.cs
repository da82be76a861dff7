/*
 * Bubble operations 0 to 5, with None as the default 0.
 */
namespace Protocols
{
    public enum EBubbleOpera
    {
        None = 0,
        SingleHit = 1,
        MultiHit = 2,
        ShortSlip = 3,
        LongSlip = 4,
        LongClickDown = 5,
    }
}
