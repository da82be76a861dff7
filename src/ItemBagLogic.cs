/// <summary>
/// ItemBagLogic.
/// </summary>
public class ItemBagLogic
{
}
