/*
 * Completion flag: Not_Completed is 0, Completed is 1.
 */
namespace Protocols
{
    public enum EAchievementFlag
    {
        Not_Completed = 0,
        Completed = 1,
    }
}
