/// <summary>
/// MatchLogic.
/// </summary>
public class MatchLogic
{
}
