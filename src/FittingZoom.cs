using UnityEngine;

/// <summary>
/// The zoom and rotate control over a window's model view; it acts on TargetPlayer.
/// </summary>
public class FittingZoom : MonoBehaviour
{
    public GamePlayer TargetPlayer { get; set; }
}
