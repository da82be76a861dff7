/// <summary>
/// What an item view shows: the item, its count and time left.
/// </summary>
public class CommonItemInfo
{
    public int ItemId;
    public int Count;
    /// <summary>
    /// Seconds left; 0 for ever.
    /// </summary>
    public int LeftTime;
}
