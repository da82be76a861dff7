/// <summary>
/// Two quick-buy modes; Normal, 0, is the default value.
/// </summary>
public enum EQuickBuyType
{
    Normal = 0,
    SevenDayCrazy = 1,
}
