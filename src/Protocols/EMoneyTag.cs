/*
 * Money change tags numbered 0 to 39 without gaps, with None at 0 and SevenDayLogin last. Many
 * names also appear in EItemActionSrc under other numbers. For example, SevenDayCrazy is 10 here
 * and 22 there. Casting this 10 into EItemActionSrc yields VIP, so converting between the two
 * needs a name-by-name mapping rather than an integer cast.
 */
namespace Protocols
{
    public enum EMoneyTag
    {
        None = 0,
        Quset = 1,
        Mall = 2,
        Mail = 3,
        GM = 4,
        DanceGroup = 5,
        VIP = 6,
        DanceLoot = 7,
        SignIn = 8,
        ItemExchange = 9,
        SevenDayCrazy = 10,
        SevenDayTarget = 11,
        TotalOnline = 12,
        TotalRechage = 13,
        TotalConsum = 14,
        TotalOnlineGift = 15,
        LevelUpReward = 16,
        FirstChargeReward = 17,
        GiftCodeExchange = 18,
        Roulette = 19,
        Compensate = 20,
        ShoppingStreet = 21,
        RouletteExchange = 22,
        DayRecharge = 23,
        Recharge = 24,
        FirstRechargeReward = 25,
        RechargeActivityReward = 26,
        DiscountBuy = 27,
        StarDance = 28,
        DailyActivity = 29,
        Share = 30,
        Chest = 31,
        GiftPackage = 32,
        SecretZone = 33,
        ScrapeLottery = 34,
        RedEnvelope = 35,
        CoupleDate = 36,
        MomoMember = 37,
        DanceGroupWar = 38,
        SevenDayLogin = 39,
    }
}
