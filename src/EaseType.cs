/// <summary>
/// TweenEaseFunc takes from, to and percent floats and returns a float; EaseType names Linear (0)
/// and Spring (1).
/// </summary>
public delegate float TweenEaseFunc(float fFrom, float fTo, float fPercent);

public enum EaseType
{
    Linear,
    Spring
}
