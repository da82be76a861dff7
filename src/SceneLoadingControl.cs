/// <summary>
/// The loading screen shown while a scene changes.
/// </summary>
public static class SceneLoadingControl
{
    public static bool IsShowing { get; private set; }

    public static void ShowLoading(bool show)
    {
        IsShowing = show;
    }
}
