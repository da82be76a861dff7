using Protocols;

/// <summary>
/// An item of a reward.
/// </summary>
public class GameNormalItem : GameItemBase
{
    public GameNormalItem()
    {
        catalog = EItemCatalogues.Normal;
    }
}
