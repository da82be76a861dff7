/*
 * Authority kinds numbered 0 to 12 without gaps, with None at 0; 3 equals 1 OR 2, so these plain
 * values can't be combined as bit flags.
 */
namespace Protocols
{
    public enum EDGJobAuthority
    {
        None = 0,
        CanInvite = 1,
        MangerApply = 2,
        ModifyBadge = 3,
        ModifySummary = 4,
        ModifyAnnouncement = 5,
        KickMember = 6,
        MangerJobName = 7,
        DismissDanceGroup = 8,
        QuitDanceGroup = 9,
        WarEnroll = 10,
        WarParticipate = 11,
        Boss = 12,
    }
}
