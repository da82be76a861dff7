/*
 * Seven generic activity kinds numbered 0 to 6; Sign, 0, is the default.
 */
namespace Protocols
{
    public enum ActivityGenericType
    {
        Sign = 0,
        CompleteQuest = 1,
        VipDailyReward = 2,
        ShoppingStreatReward = 3,
        DanceGroupDoodle = 4,
        PopularityAdd = 5,
        BlessForCouple = 6,
    }
}
