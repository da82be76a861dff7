/// <summary>
/// AnimationLoader.
/// </summary>
public static class AnimationLoader
{
}
