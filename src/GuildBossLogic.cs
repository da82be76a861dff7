/// <summary>
/// The guild boss: phase, map, fight times, boss choice, reports and rewards.
/// </summary>
public class GuildBossLogic : LogicModule
{
}
