// Stands in for the game's server: the player's settings, pushed at connect and changed by request.
using System.Collections.Generic;
using Protocols;

/// <summary>
/// The player's setting bytes as the server keeps them (setting type to 0 or 1).
/// </summary>
public class PlayerSettingState
{
    public Dictionary<byte, byte> Settings = new Dictionary<byte, byte>
    {
        { (byte)EPlayerSettingType.BackgroundMusic, 1 },
        { (byte)EPlayerSettingType.GameSound, 1 },
    };
}

static class PlayerSettingService
{
    public static void Register(GameServer server)
    {
        server.OnConnect(session =>
        {
            session.Send(new PlayerSettingNtf { settings = new Dictionary<byte, byte>(server.GetState<PlayerSettingState>().Settings) });
        });

        server.Handle<PlayerSettingReq>(ProtoID.CMD_PLAYER_SETTING_REQ, (session, req) =>
        {
            server.GetState<PlayerSettingState>().Settings[(byte)req.settingType] = req.settingValue;
            session.Send(new PlayerSettingRsp { settingType = req.settingType, settingValue = req.settingValue });
        });
    }
}
