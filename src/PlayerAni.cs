/// <summary>
/// PlayerAni.
/// </summary>
public class PlayerAni
{
}
