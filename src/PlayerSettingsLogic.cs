using Protocols;

/// <summary>
/// The player's settings as the server keeps them: stored and applied through PlayerSettingsData, then told to the UI.
/// </summary>
public class PlayerSettingsLogic : LogicModule
{
    static PlayerSettingsLogic s_Instance;

    PlayerSettingsData m_PlayerSettingsData = new PlayerSettingsData();

    PlayerSettingsLogic()
    {
    }

    public static PlayerSettingsLogic Instance
    {
        get
        {
            return s_Instance ?? (s_Instance = new PlayerSettingsLogic());
        }
    }

    public override void RegistLogicMsg()
    {
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_SETTING_RSP, OnHandlePlayerSettingRsp);
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_SETTING_NTF, OnHandlePlayerSettingNtf);
    }

    public PlayerSettingsData GetPlayerSettingsData()
    {
        return m_PlayerSettingsData;
    }

    /// <summary>
    /// The reply to one changed setting.
    /// </summary>
    private void OnHandlePlayerSettingRsp(Protocol protocol)
    {
        var rsp = protocol.GetBody() as PlayerSettingRsp;

        if (rsp != null)
        {
            m_PlayerSettingsData.UpdatePlayerSettingsByType(rsp.settingType, rsp.settingValue != 0);
            EventManager.BroadcastL2UEvent<EPlayerSettingType>("L2U_PlayerSettings_PlayerSettingRsp", rsp.settingType);
        }
    }

    /// <summary>
    /// Every setting at once, as pushed at login.
    /// </summary>
    private void OnHandlePlayerSettingNtf(Protocol protocol)
    {
        var ntf = protocol.GetBody() as PlayerSettingNtf;

        if (ntf != null)
        {
            m_PlayerSettingsData.UpdatePlayerSettings(ntf.settings);
            EventManager.BroadcastL2UEvent("L2U_PlayerSettings_PlayerSettingNtf");
        }
    }
}
