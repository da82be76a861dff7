/// <summary>
/// Board states 0 to 5, with None as 0 and the five views following in order.
/// </summary>
public enum EPersonalBoardState
{
    None = 0,
    PersonalInfo = 1,
    CoupleInfo = 2,
    MomoInfo = 3,
    PhotoWallInfo = 4,
    AchievementInfo = 5,
}
