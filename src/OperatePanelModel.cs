/*
 * Pairs a PlayerBaseInfo with a GuildName string.
 */
using Protocols;

public struct OperatePanelModel
{
    public PlayerBaseInfo BaseInfo;
    public string GuildName;
}
