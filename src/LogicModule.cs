/// <summary>
/// Base of the logic singletons: each attaches the processers of its messages.
/// </summary>
public abstract class LogicModule
{
}
