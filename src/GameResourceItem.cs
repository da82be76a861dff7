using Protocols;

/// <summary>
/// A resource (money, points) of a reward.
/// </summary>
public class GameResourceItem : GameItemBase
{
    public int ItemId;
    public int ItemCount;
    public int ItemDuration;

    public GameResourceItem()
    {
        catalog = EItemCatalogues.Resource;
    }
}
