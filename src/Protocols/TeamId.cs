namespace Protocols
{
    /// <summary>
    /// A player's team in a team match; None (0) means no team.
    /// </summary>
    public enum TeamId
    {
        None = 0,
        Team1 = 1,
        Team2 = 2,
    }
}
