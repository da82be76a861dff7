namespace Protocols
{
    /// <summary>
    /// The week of a guild boss event: boss selection, scouting, fighting, then idle until it ends.
    /// </summary>
    public enum GuildBossPhase
    {
        None = 0,
        SelectBoss = 1,
        Scount = 2,
        Start = 3,
        Idle = 4,
    }
}
