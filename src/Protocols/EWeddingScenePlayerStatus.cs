namespace Protocols
{
    /// <summary>
    /// A player's part in a wedding scene; None (0) and Guest show no title.
    /// </summary>
    public enum EWeddingScenePlayerStatus
    {
        None = 0,
        Guest = 1,
        Bride = 2,
        Groom = 3,
        Bridesmaid = 4,
        Groomsman = 5,
    }
}
