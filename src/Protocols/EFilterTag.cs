/*
 * Tags 1 and 2 between None 0 and Max 3.
 */
namespace Protocols
{
    public enum EFilterTag
    {
        None = 0,
        DanceGroupWar = 1,
        NotNotify = 2,
        Max = 3,
    }
}
