/*
 * Condition kinds 0 to 5, with None at 0.
 */
namespace Protocols
{
    public enum EDoubleCondType
    {
        None = 0,
        DoubleDate = 1,
        VIP = 2,
        Couple = 3,
        Married = 4,
        DanceGroup = 5,
    }
}
