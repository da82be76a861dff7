namespace Protocols
{
    /// <summary>
    /// What a guild boss report line tells.
    /// </summary>
    public enum ReportType
    {
        Damage = 0,
        FirstFight = 1,
        KillBoss = 2,
        OpenNewStage = 3,
        PassAllStage = 4,
    }
}
