/*
 * Extra kinds numbered 0 to 3, with None at 0.
 */
namespace Protocols
{
    public enum EDanceGroupExtraType
    {
        None = 0,
        ShopDiscount = 1,
        KeepDanceGroupPoint = 2,
        DevoteAddition = 3,
    }
}
