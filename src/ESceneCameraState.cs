/// <summary>
/// Four camera modes numbered 0 to 3; Random, 0, is the default value.
/// </summary>
public enum ESceneCameraState
{
    Random = 0,
    Sequence = 1,
    ShowTime = 2,
    Fixed = 3,
}
