/// <summary>
/// The items and resources of one reward, per sex.
/// </summary>
public class RewardItem
{
}
