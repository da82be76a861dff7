/// <summary>
/// MomoMallData.
/// </summary>
public class MomoMallData
{
}
