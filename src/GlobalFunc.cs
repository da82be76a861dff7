/// <summary>
/// GlobalFunc.
/// </summary>
public static class GlobalFunc
{
}
