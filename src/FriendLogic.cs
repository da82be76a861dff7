/// <summary>
/// FriendLogic.
/// </summary>
public class FriendLogic
{
}
