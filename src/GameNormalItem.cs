using Protocols;

/// <summary>
/// An item of a reward.
/// </summary>
public class GameNormalItem : GameItemBase
{
    public int ItemId;
    public int ItemCount;
    /// <summary>
    /// Seconds the item lasts; 0 for ever.
    /// </summary>
    public int ItemDuration;

    public GameNormalItem()
    {
        catalog = EItemCatalogues.Normal;
    }
}
