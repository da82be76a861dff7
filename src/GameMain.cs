using UnityEngine;

/// <summary>
/// The object Unity starts: it registers the logic modules, connects and pumps the network.
/// </summary>
public class GameMain : MonoBehaviour
{
    public static GameMain maingame;

    /// <summary>
    /// Every logic module, in one place: each attaches its message processers at start.
    /// </summary>
    static LogicModule[] LogicModules()
    {
        return new LogicModule[]
        {
            GuildBattleLogic.Instance,
            PlayerLogic.Instance,
            PlayerSettingsLogic.Instance,
            MatchLogic.matchlogic,
            ActivityLogic.Instance,
            AchievementLogic.Instance,
            SceneLogic.Instance,
            GuildBossLogic.Instance,
            GBossStageLogic.Instance,
        };
    }

    void Awake()
    {
        maingame = this;

        foreach (LogicModule module in LogicModules())
        {
            module.RegistLogicMsg();
        }

        var ini = new IniFileHandler();
        ini.LoadIni(Application.streamingAssetsPath + "/Server.ini", false, false);
        ClientNet.Connect(ini.GetString("Server", "IP", string.Empty), ini.GetInt("Server", "Port", 0));
    }

    void Update()
    {
        ClientNet.Update();
    }

    void OnDestroy()
    {
        ClientNet.Disconnect();
    }
}
