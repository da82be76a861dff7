namespace Protocols
{
    /// <summary>
    /// Result codes of the server's replies; each name is also the key of its tip text.
    /// </summary>
    public static class Error
    {
        public enum ErrorID
        {
            ERROR_SUCCESS = 0,
            War_EnrollClosed = 1,
            Activity_TargetNotCompleted = 4001,
            Activity_TargetClaimed = 4002,
            GuildBoss_BuyFightTimesMax = 2000,
            GuildBoss_MoneyNotEnough = 2001,
            GuildBoss_RewardHaveGot = 3000,
            GuildBoss_ScountNotEnough = 3001,
            GuildBoss_StageNotPassed = 3002,
        }
    }
}
