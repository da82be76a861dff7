/// <summary>
/// Three sort orders numbered 0 to 2; Default, 0, is also the type's default value.
/// </summary>
public enum MomoMallGoodSortType
{
    Default = 0,
    PriceUp = 1,
    PriceDown = 2,
}
