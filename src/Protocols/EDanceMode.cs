/*
 * Dance modes 1 to 4 between None 0 and Max 5.
 */
namespace Protocols
{
    public enum EDanceMode
    {
        None = 0,
        Karaoke = 1,
        Audition = 2,
        Bubble = 3,
        Beatup = 4,
        Max = 5,
    }
}
