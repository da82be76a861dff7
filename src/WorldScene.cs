using UnityEngine;

/// <summary>
/// The world scene's own behaviour, beside MSceneBehaviour.
/// </summary>
public class WorldScene : MonoBehaviour
{
    /// <summary>
    /// The window the world camera is placed for.
    /// </summary>
    public EWndID CameraWndID { get; private set; }

    /// <summary>
    /// When the buildings last took their states.
    /// </summary>
    public float BuildingRefreshTime { get; private set; }

    /// <summary>
    /// Puts the world camera back to the view of that window; immediate skips the move.
    /// </summary>
    public void ResetCamera(EWndID wndId, bool immediate)
    {
        CameraWndID = wndId;
    }

    public void ReFreshBuildingStaus()
    {
        BuildingRefreshTime = Time.time;
    }
}
