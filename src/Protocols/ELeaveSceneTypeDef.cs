/*
 * Leave reasons numbered 0 to 8 without gaps; None is 0, and GuildBossComplate, 8, is the last.
 */
namespace Protocols
{
    public enum ELeaveSceneTypeDef
    {
        None = 0,
        Normal = 1,
        Invited = 2,
        Kicked = 3,
        JoinOtherScene = 4,
        LogOut = 5,
        GroupWarChanllengeComplate = 6,
        PlayerLeaveGroupWarStage = 7,
        GuildBossComplate = 8,
    }
}
