/// <summary>
/// BgMusicManager.
/// </summary>
public class BgMusicManager
{
}
