/// <summary>
/// Menu button states 0 to 3, with None being 0 and the default.
/// </summary>
public enum EStarDanceMenuButtonState
{
    None = 0,
    OpenSoon = 1,
    Opening = 2,
    Closed = 3,
}
