/// <summary>
/// SceneLogic.
/// </summary>
public class SceneLogic
{
}
