/// <summary>
/// Description kinds numbered 1 to 13; no member is 0, so a default value of this type names no
/// member.
/// </summary>
public enum EUpgradeDescType
{
    Couple = 1,
    Quest = 2,
    Guild = 3,
    Vip = 4,
    MallDiscount = 5,
    MallRecommand = 6,
    Friend = 7,
    Roulette = 8,
    SecretZone = 9,
    FirstRecharge = 10,
    Activity = 11,
    GuildActivity = 12,
    Intimacy = 13,
}
