/// <summary>
/// SceneLoadingControl.
/// </summary>
public static class SceneLoadingControl
{
}
