/*
 * Karaoke operations 0 to 4, with None at 0.
 */
namespace Protocols
{
    public enum EKaraokeOpera
    {
        None = 0,
        SingleDirection = 1,
        DoubleDirection = 2,
        LongSingleDirection = 3,
        LongDoubleDirection = 4,
    }
}
