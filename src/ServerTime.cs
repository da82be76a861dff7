/// <summary>
/// ServerTime.
/// </summary>
public class ServerTime
{
}
