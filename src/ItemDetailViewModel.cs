/// <summary>
/// Value type pairing an item id with CanBuy and ShowModel flags.
/// </summary>
public struct ItemDetailViewModel
{
    public int ItemId;
    public bool CanBuy;
    public bool ShowModel;
}
