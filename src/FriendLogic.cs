/// <summary>
/// The friends' data, and the link to a friend's location.
/// </summary>
public class FriendLogic
{
    private static FriendLogic s_Instance;

    private readonly LocationLinkData m_LocationLinkData = new LocationLinkData();

    public static FriendLogic Instance
    {
        get { return s_Instance ?? (s_Instance = new FriendLogic()); }
    }

    public LocationLinkData LocationLinkData
    {
        get { return m_LocationLinkData; }
    }
}
