using UnityEngine;

/// <summary>
/// Moves a stage scene's camera in the way its state asks (random shots, a fixed view, show time).
/// </summary>
public class SceneCameraControl : MonoBehaviour
{
    public ESceneCameraState State { get; private set; }

    /// <summary>
    /// The number of players on the stage the shots frame.
    /// </summary>
    public int PlayerCount { get; set; }

    public void ChangeState(ESceneCameraState state, int playerCount)
    {
        State = state;
        PlayerCount = playerCount;
    }
}
