/// <summary>
/// The activities: their state notices and reward claims.
/// </summary>
public class ActivityLogic : LogicModule
{
}
