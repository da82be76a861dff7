/*
 * Keeps login and server-selection preferences in a lazily created single instance backed by an
 * INI file in the configuration directory. The first read or write of any static property builds
 * the instance and loads the file. If loading fails, it adds default keys instead. It then copies
 * every value into private fields. Getters read only those fields. Setters change the field and
 * the INI key together, and only when the value differs.
 */
using System.Xml.Serialization;
using ProtoBuf;
using StaticData;

// 这里存放设置，用于记录，跨程序访问的一些统一设置数据
public class PlayerSetting
{
	private static PlayerSetting s_PlayerSetting = null;
	private static PlayerSetting playersetting { 
		get { if( s_PlayerSetting==null ){ 
				s_PlayerSetting = new PlayerSetting(); 
				// When LoadIni returns false, the defaults below are added so that the reads that
				// follow find every key.
				if (false == s_PlayerSetting.m_PlayerData.LoadIni( GlobalDefine.s_ConfDir + "/PlayerSetting.ini", false, false) )
				{
					s_PlayerSetting.m_PlayerData.AddKey("Login", "RemeberPwd", "0");
					s_PlayerSetting.m_PlayerData.AddKey("Login", "RemeberAcount", "0");
					s_PlayerSetting.m_PlayerData.AddKey("Login", "Account", string.Empty);
					s_PlayerSetting.m_PlayerData.AddKey("Login", "Password", string.Empty);

					s_PlayerSetting.m_PlayerData.AddKey("SelectServer", "LastServerIdFirst", "-1");
					s_PlayerSetting.m_PlayerData.AddKey("SelectServer", "LastServerIdSecond", "-1");
				}
				// Any nonzero integer counts as true, so a stored "2" reads as remembered, just as
				// "1" does.
				s_PlayerSetting.m_bRemeberPwd = (s_PlayerSetting.m_PlayerData.GetInt("Login", "RemeberPwd", 0) == 0 ? false : true);
				s_PlayerSetting.m_bRemeberAccount = (s_PlayerSetting.m_PlayerData.GetInt("Login", "RemeberAcount", 0) == 0 ? false : true);
				s_PlayerSetting.m_StrAccount = s_PlayerSetting.m_PlayerData.GetString("Login", "Account", string.Empty);
				s_PlayerSetting.m_StrPassword = s_PlayerSetting.m_PlayerData.GetString("Login", "Password", string.Empty);

				// A missing key yields -1, the same value the defaults write.
				s_PlayerSetting.m_LastServerIdFirst = s_PlayerSetting.m_PlayerData.GetInt("SelectServer", "LastServerIdFirst", -1);
				s_PlayerSetting.m_LastServerIdSecond = s_PlayerSetting.m_PlayerData.GetInt("SelectServer", "LastServerIdSecond", -1);
			}
			return s_PlayerSetting;
		} 
	}

	public static bool RemeberPwd
	{
		set
		{
			// Reading playersetting here triggers the first-time load. The comparison skips
			// writing the handler when the value is unchanged.
			if (playersetting.m_bRemeberPwd != value)
			{
				playersetting.m_bRemeberPwd = value;
				// Stored as 1 or 0 so that the nonzero test at load reads it back as the same
				// flag.
				int nvalue = value==true?1:0;
				playersetting.m_PlayerData.SetInt("Login", "RemeberPwd", nvalue);
			}
		}
		get { return playersetting.m_bRemeberPwd; }
	}
	public static bool RemeberAccount
	{
		set
		{
			if (playersetting.m_bRemeberAccount != value)
			{
				playersetting.m_bRemeberAccount = value;
				int nvalue = value == true ? 1 : 0;
				// The key is spelled "RemeberAcount", and it must match the key read at load, or
				// the flag falls back to 0.
				playersetting.m_PlayerData.SetInt("Login", "RemeberAcount", nvalue);
			}
		}
		get { return playersetting.m_bRemeberAccount; }
	}
	public static int LastServerIdFirst
	{
		set 
		{
			if (playersetting.m_LastServerIdFirst != value)
			{
				playersetting.m_LastServerIdFirst = value;
				playersetting.m_PlayerData.SetInt("SelectServer", "LastServerIdFirst", playersetting.m_LastServerIdFirst);
			}
		}
		get { return playersetting.m_LastServerIdFirst; }
	}
	public static int LastServerIdSecond
	{
		set
		{
			if (playersetting.m_LastServerIdSecond != value)
			{
				playersetting.m_LastServerIdSecond = value;
				playersetting.m_PlayerData.SetInt("SelectServer", "LastServerIdSecond", playersetting.m_LastServerIdSecond);
			}
		}
		get { return playersetting.m_LastServerIdSecond; }
	}
    public static string Account
    {
        set
        {
            // String inequality compares contents, so assigning an equal string writes nothing.
            if (playersetting.m_StrAccount != value)
            {
                playersetting.m_StrAccount = value;
                playersetting.m_PlayerData.SetString("Login", "Account", value);
            }
        }
        get { return playersetting.m_StrAccount; }
    }
    public static string AccountPwd
    {
        set
        {
            if (playersetting.m_StrPassword != value)
            {
                playersetting.m_StrPassword = value;
                playersetting.m_PlayerData.SetString("Login", "Password", value);
            }
        }
        get { return playersetting.m_StrPassword; }
    }


	private bool m_bRemeberPwd = false;
	private bool m_bRemeberAccount = false;
	/// <summary>
	/// Neither server field has an initializer; both are always set from the INI data when the
	/// instance is created.
	/// </summary>
	private int m_LastServerIdFirst;
	private int m_LastServerIdSecond;
	private string m_StrAccount = string.Empty;
	private string m_StrPassword = string.Empty;

	private IniFileHandler m_PlayerData = new IniFileHandler();//这个用于读取本地PlayerSetting.ini配置文件

}
