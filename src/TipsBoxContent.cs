/// <summary>
/// TipsBoxContent.
/// </summary>
public class TipsBoxContent
{
}
