/// <summary>
/// SceneLoader.
/// </summary>
public static class SceneLoader
{
}
