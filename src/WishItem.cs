/// <summary>
/// An item on the player's wish list.
/// </summary>
public class WishItem
{
}
