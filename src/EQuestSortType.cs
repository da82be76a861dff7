/// <summary>
/// Six quest sort groups numbered 0 to 5; Max, 6, equals their count.
/// </summary>
public enum EQuestSortType
{
    NewPlayer = 0,
    MainLine = 1,
    BranchLine = 2,
    Actividy = 3,
    Guild = 4,
    Daily = 5,
    Max = 6,
}
