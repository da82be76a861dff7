/// <summary>
/// An item of a reward.
/// </summary>
public class GameNormalItem : GameItemBase
{
}
