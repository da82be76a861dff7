/// <summary>
/// Four reward tiers numbered 0 to 3; Vip3 has the value 2, so a member's name and its number
/// differ.
/// </summary>
public enum ERltRewardType
{
    Normal = 0,
    Vip1 = 1,
    Vip3 = 2,
    Special = 3,
}
