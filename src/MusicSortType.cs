/// <summary>
/// Sort orders 0 to 3 with None at 0; Max, 4, equals their count.
/// </summary>
public enum MusicSortType
{
    None = 0,
    Default = 1,
    BpmAscending = 2,
    BpmDescending = 3,
    Max = 4,
}
