/*
 * Achievement condition kinds with Invalid at 0 and Max, 52, one past the last member. Values run
 * without gaps from 0 to 25. DanceGroupBegin 26, DanceGroupJob 28, DanceGroupDoodle 30 and
 * DanceGroupEnd 40 leave 27, 29 and 31 to 39 unnamed, so any range check between Begin and End
 * also admits unnamed numbers. Couple kinds fill 41 to 49, then two Invisible_ kinds take 50 and
 * 51.
 */
namespace Protocols
{
    public enum EAchievementType
    {
        Invalid = 0,
        Difficulty = 1,
        Mode = 2,
        FriendsNum = 3,
        CurrencyNum = 4,
        MaxScore = 5,
        Grade = 6,
        TotalOnline = 7,
        DanceTime = 8,
        Rank = 9,
        FashionNum = 10,
        CharacterPart = 11,
        StageId = 12,
        StageDifficult = 13,
        StagePlayerNum = 14,
        StagePassTimes = 15,
        TaskCompleteNum = 16,
        TaskID = 17,
        DailyTaskNum = 18,
        ActivityTask = 19,
        ConsumeCoin = 20,
        ItemUse = 21,
        SongId = 22,
        ActivityRewardItem = 23,
        PersonalAchieveReserved1 = 24,
        PersonalAchieveReserved2 = 25,
        DanceGroupBegin = 26,
        DanceGroupJob = 28,
        DanceGroupDoodle = 30,
        DanceGroupEnd = 40,
        CoupleLevel = 41,
        CoupleIntimacy = 42,
        CoupleWeddingDay = 43,
        CoupleBlessing = 44,
        CoupleLoversDress = 45,
        CoupleLoveProfess = 46,
        CoupleLoveProfessRefused = 47,
        CoupleParted = 48,
        CoupleFireworks = 49,
        Invisible_TopupMaxSingle = 50,
        Invisible_Consumption = 51,
        Max = 52,
    }
}
