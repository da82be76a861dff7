/*
 * Six couple experience sources numbered 0 to 5; UseItem, 0, is the default.
 */
namespace Protocols
{
    public enum ECoupleExpSourceDef
    {
        UseItem = 0,
        DanceGroup = 1,
        DanceWithCouple = 2,
        CoupleDateInvite = 3,
        CoupleDateBrocast = 4,
        CouplDateDance = 5,
    }
}
