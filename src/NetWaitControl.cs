/// <summary>
/// NetWaitControl.
/// </summary>
public static class NetWaitControl
{
}
