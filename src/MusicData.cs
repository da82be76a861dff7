/// <summary>
/// MusicData.
/// </summary>
public static class MusicData
{
}
