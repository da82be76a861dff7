// Stands in for the game's server: the player's attributes, pushed at connect and again when they change.
using System.Collections.Generic;
using Protocols;

/// <summary>
/// The player as the server keeps him: his role id and attributes under the server's key names.
/// </summary>
public class PlayerState
{
    public ulong RoleId = 1;

    public Dictionary<string, string> Attrs = new Dictionary<string, string>
    {
        { "Name", "Player" },
        { "Sex", ((int)ESex.Male).ToString() },
        { "Level", "1" },
    };
}

static class PlayerService
{
    public static void Register(GameServer server)
    {
        server.OnConnect(session =>
        {
            SendAttrs(session, server.GetState<PlayerState>());
        });
    }

    public static void SendAttrs(ServerSession session, PlayerState player)
    {
        session.Send(new PlayerAttrNtf { roleId = player.RoleId, attrs = new Dictionary<string, string>(player.Attrs) });
    }
}
