/// <summary>
/// The background music of a place.
/// </summary>
public enum EBgMusicType
{
    World = 0,
}
