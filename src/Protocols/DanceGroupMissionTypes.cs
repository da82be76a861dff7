/*
 * Mission kinds 0 to 6 with a 16-bit short underlying type; None is 0 and the default.
 */
namespace Protocols
{
    public enum DanceGroupMissionTypes : short
    {
        None = 0,
        DanceGroupQuest = 1,
        DanceGroupDoodle = 2,
        DanceGroupWeeklyHonour = 3,
        DanceGroupWeeklyBoom = 4,
        DanceGroupWeeklyContribution = 5,
        MemberDanceCount = 6,
    }
}
