/*
 * Status ranks 0 to 5, with None at 0 and King at 5.
 */
namespace Protocols
{
    public enum EDGStatus
    {
        None = 0,
        Tsukkomi = 1,
        Warrior = 2,
        Chivalrous = 3,
        KnightCommander = 4,
        King = 5,
    }
}
