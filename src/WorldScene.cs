using UnityEngine;

/// <summary>
/// The world scene's own behaviour, beside MSceneBehaviour.
/// </summary>
public class WorldScene : MonoBehaviour
{
    /// <summary>
    /// When the buildings last took their states.
    /// </summary>
    public float BuildingRefreshTime { get; private set; }

    /// <summary>
    /// Puts the world camera back to the view of that window; the views are the scene asset's, so nothing moves here.
    /// </summary>
    public void ResetCamera(EWndID wndId, bool immediate)
    {
    }

    public void ReFreshBuildingStaus()
    {
        BuildingRefreshTime = Time.time;
    }
}
