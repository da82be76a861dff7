using Protocols;

/// <summary>
/// One item or resource of a reward.
/// </summary>
public abstract class GameItemBase
{
    public EItemCatalogues catalog;
}
