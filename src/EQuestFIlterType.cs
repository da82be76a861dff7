/// <summary>
/// Three quest filters numbered 0 to 2; Max, 3, equals their count.
/// </summary>
public enum EQuestFIlterType
{
    Activity = 0,
    Main = 1,
    Daily = 2,
    Max = 3,
}
