using Protocols;

/// <summary>
/// One item or resource of a reward.
/// </summary>
public abstract class GameItemBase
{
    public EItemCatalogues catalog;
    public int ItemId;
    public int ItemCount;
    /// <summary>
    /// Seconds it lasts; 0 for ever.
    /// </summary>
    public int ItemDuration;
}
