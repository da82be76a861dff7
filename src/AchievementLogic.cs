/// <summary>
/// AchievementLogic.
/// </summary>
public class AchievementLogic
{
}
