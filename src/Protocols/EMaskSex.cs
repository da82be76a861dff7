namespace Protocols
{
    /// <summary>
    /// The sex a player's mask shows; None (0) means no mask.
    /// </summary>
    public enum EMaskSex
    {
        None = 0,
    }
}
