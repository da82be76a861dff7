/// <summary>
/// LoginLogic.
/// </summary>
public class LoginLogic
{
}
