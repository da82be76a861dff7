/// <summary>
/// SystemTips.
/// </summary>
public static class SystemTips
{
}
