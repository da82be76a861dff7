/// <summary>
/// The login session: what the platform account tells about the local player.
/// </summary>
public class LoginLogic
{
    private static LoginLogic s_Instance;
    public static LoginLogic loginLogic { get { return s_Instance ?? (s_Instance = new LoginLogic()); } }

    private MMUserData m_MMUseData = new MMUserData();

    //陌陌账号信息
    public MMUserData MMUseData
    {
        get { return m_MMUseData; }
    }
}
