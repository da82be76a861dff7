/// <summary>
/// Three loop modes with implicit values 0, 1 and 2; None is the default.
/// </summary>
public enum LoopType
{
    None,
    Loop,
    Pingpong
}
