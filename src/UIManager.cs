/// <summary>
/// UIManager.
/// </summary>
public static class UIManager
{
}
