/// <summary>
/// A pending jump to a friend's location, followed once the place it leads to is loaded.
/// </summary>
public class LocationLinkData
{
    public bool IsLinking;
    public EPlayerLocation LinkLocation;

    /// <summary>
    /// Ends the pending link when the scene just loaded is the place it leads to.
    /// </summary>
    public void JudgeAfterWorldSceneLoaded(EPlayerLocation location, bool sceneLoaded)
    {
        if (IsLinking && sceneLoaded && LinkLocation == location)
        {
            IsLinking = false;
        }
    }
}
