/// <summary>
/// EventManager.
/// </summary>
public static class EventManager
{
}
