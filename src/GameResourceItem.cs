using Protocols;

/// <summary>
/// A resource (money, points) of a reward.
/// </summary>
public class GameResourceItem : GameItemBase
{
    public GameResourceItem()
    {
        catalog = EItemCatalogues.Resource;
    }
}
