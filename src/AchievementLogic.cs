using System.Collections.Generic;
using Protocols;

/// <summary>
/// The local player's achievements, as the server sends them.
/// </summary>
public class AchievementLogic : LogicModule
{
    static AchievementLogic s_Instance;

    readonly Dictionary<int, AchievementItem> m_MyAchievements = new Dictionary<int, AchievementItem>();

    AchievementLogic()
    {
    }

    public static AchievementLogic Instance
    {
        get
        {
            return s_Instance ?? (s_Instance = new AchievementLogic());
        }
    }

    public override void RegistLogicMsg()
    {
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_ACHIEVEMENT_LIST_NTF, OnHandleAchievementListNtf);
    }

    /// <summary>
    /// Whether the local player has completed that achievement.
    /// </summary>
    public bool IsCompleted(int achievementId)
    {
        AchievementItem item;
        return m_MyAchievements.TryGetValue(achievementId, out item) && item.flag == EAchievementFlag.Completed;
    }

    /// <summary>
    /// The medal row of that id, null when unknown.
    /// </summary>
    public StaticData.MedalEntry GetMedalEntryById(int medalId)
    {
        return StaticData.StaticDataVisitor.Instance.GetDataById<StaticData.MedalEntry>(medalId);
    }

    void OnHandleAchievementListNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as PlayerAchievementListNtf;

        if (ntf != null)
        {
            m_MyAchievements.Clear();
            foreach (var item in ntf.achievements)
            {
                m_MyAchievements[item.achievementId] = item;
            }
        }
    }
}
