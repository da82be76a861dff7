/// <summary>
/// The input key pressed or released in the lyric mode.
/// </summary>
public enum ELyricInputType
{
}
