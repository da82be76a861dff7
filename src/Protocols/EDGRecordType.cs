/*
 * Record kinds numbered 0 to 11 without gaps; None is 0, and Exchange, 11, is the last.
 */
namespace Protocols
{
    public enum EDGRecordType
    {
        None = 0,
        Create = 1,
        Join = 2,
        Leave = 3,
        KickOutOf = 4,
        SetPosition = 5,
        Donate = 6,
        Consumption = 7,
        SignInStageReward = 8,
        OpenNewBoss = 9,
        KillBoss = 10,
        Exchange = 11,
    }
}
