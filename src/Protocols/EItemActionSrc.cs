/*
 * Item change sources numbered 0 to 48 without gaps, with None at 0 and GuildBoss last at 48.
 * Every member has an explicit value, so inserting a name mid-list shifts no other number. The
 * compiler accepts duplicate values silently, though, so a new source needs a number not already
 * taken, such as 49. There is no Max member.
 */
namespace Protocols
{
    public enum EItemActionSrc
    {
        None = 0,
        Init = 1,
        Mall = 2,
        Mail = 3,
        Chat = 4,
        Chest = 5,
        GiftPackage = 6,
        Reward = 7,
        Buff = 8,
        GM = 9,
        VIP = 10,
        DanceLoot = 11,
        SignIn = 12,
        Wish = 13,
        Gift = 14,
        Expired = 15,
        UseItem = 16,
        AttrChange = 17,
        Couple = 18,
        DanceGroup = 19,
        Quest = 20,
        ItemExchange = 21,
        SevenDayCrazy = 22,
        SevenDayTarget = 23,
        TotalOnline = 24,
        TotalRechage = 25,
        TotalConsum = 26,
        TotalOnlineGift = 27,
        LevelUpReward = 28,
        FirstChargeReward = 29,
        GiftCodeExchange = 30,
        Roulette = 31,
        Compensate = 32,
        ShoppingStreet = 33,
        RouletteExchange = 34,
        DayRecharge = 35,
        DiscountBuy = 36,
        StarDance = 37,
        DailyActivity = 38,
        SecretZone = 39,
        ScrapeLottery = 40,
        CoupleDate = 41,
        Recharge = 42,
        MomoMember = 43,
        DanceGroupWar = 44,
        MonthCard = 45,
        DiscountGiftPackage = 46,
        SevenDayLogin = 47,
        GuildBoss = 48,
    }
}
