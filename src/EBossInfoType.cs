/// <summary>
/// Where a boss stage item is shown: on the boss map or in the report view.
/// </summary>
public enum EBossInfoType
{
    MapView = 0,
    ReportView = 1,
}
