using Protocols;
using StaticData;

/// <summary>
/// An achievement as a list row shows it: the player's state of it and its static row.
/// </summary>
public class AchievementUnit
{
    public int achievementId;
    public EAchievementFlag flag;
    public uint completeDate;
    public string achievementName;
    public int achievementType;
    public int medalId;
    public int priority;

    public AchievementUnit(AchievementItem item)
    {
        achievementId = item.achievementId;
        flag = item.flag;
        completeDate = item.completeDate;

        var conf = GlobalFunc.GetStaticDataById<AchievementConf>(item.achievementId);
        achievementName = conf.Name;
        achievementType = conf.Type;
        medalId = conf.MedalId;
        priority = conf.Priority;
    }
}
