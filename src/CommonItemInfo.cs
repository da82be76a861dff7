/// <summary>
/// What an item view shows: the item, its count and time left.
/// </summary>
public class CommonItemInfo
{
}
