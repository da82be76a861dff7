/// <summary>
/// GlobalDefine.
/// </summary>
public static class GlobalDefine
{
}
