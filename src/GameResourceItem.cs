/// <summary>
/// A resource (money, points) of a reward.
/// </summary>
public class GameResourceItem : GameItemBase
{
}
