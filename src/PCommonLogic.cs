/// <summary>
/// PCommonLogic.
/// </summary>
public static class PCommonLogic
{
}
