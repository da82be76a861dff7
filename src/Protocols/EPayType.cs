/*
 * Payment kinds 1 to 5, after None at 0.
 */
namespace Protocols
{
    public enum EPayType
    {
        None = 0,
        CouponOrCurrencyM = 1,
        CurrencyM = 2,
        CurrencyG = 3,
        OnlyCurrencyM = 4,
        PriorBlindCurrencyM = 5,
    }
}
