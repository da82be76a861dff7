using System;
using System.IO;
using System.Reflection;
using Xunit;

public class PlayerSettingTests : IDisposable
{
    TestEnv m_Env = new TestEnv();

    public PlayerSettingTests()
    {
        Restart();
    }

    public void Dispose()
    {
        Restart();
        m_Env.Dispose();
    }

    /// <summary>
    /// As a new start of the game: PlayerSetting loads PlayerSetting.ini again when next read.
    /// </summary>
    static void Restart()
    {
        typeof(PlayerSetting).GetField("s_PlayerSetting", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    string IniPath
    {
        get { return Path.Combine(m_Env.PersistentPath, "PlayerSetting.ini"); }
    }

    [Fact]
    public void LoginSettingsStartAtDefaultsAndSurviveARestart()
    {
        Assert.False(PlayerSetting.RemeberPwd);
        Assert.False(PlayerSetting.RemeberAccount);
        Assert.Equal(string.Empty, PlayerSetting.Account);
        Assert.Equal(-1, PlayerSetting.LastServerIdFirst);

        PlayerSetting.RemeberPwd = true;
        PlayerSetting.RemeberAccount = true;
        PlayerSetting.Account = "lan";
        PlayerSetting.AccountPwd = " sun rise ";
        PlayerSetting.LastServerIdFirst = 3;
        PlayerSetting.LastServerIdSecond = 7;

        Restart();
        Assert.True(PlayerSetting.RemeberPwd);
        Assert.True(PlayerSetting.RemeberAccount);
        Assert.Equal("lan", PlayerSetting.Account);
        Assert.Equal(" sun rise ", PlayerSetting.AccountPwd);
        Assert.Equal(3, PlayerSetting.LastServerIdFirst);
        Assert.Equal(7, PlayerSetting.LastServerIdSecond);
        Assert.Contains("RemeberAcount=1", File.ReadAllLines(IniPath));
    }

    [Fact]
    public void AnExistingIniIsReadAsItIsAndKeptWhenOneValueChanges()
    {
        File.WriteAllText(IniPath, "[Login]\n Account=mai\nRemeberPwd=x\n\n[Other]\nKey=kept\n");

        Assert.Equal("mai", PlayerSetting.Account);
        Assert.False(PlayerSetting.RemeberPwd);                 // not a number: the default
        Assert.Equal(-1, PlayerSetting.LastServerIdSecond);     // absent, and no defaults are added
        PlayerSetting.LastServerIdSecond = 2;

        Restart();
        Assert.Equal(2, PlayerSetting.LastServerIdSecond);
        Assert.Equal("mai", PlayerSetting.Account);
        Assert.Contains("Key=kept", File.ReadAllLines(IniPath));
    }
}
