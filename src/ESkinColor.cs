/// <summary>
/// Three skin color toggles numbered 0 to 2; ToggleWhite, 0, is the default.
/// </summary>
public enum ESkinColor
{
    ToggleWhite = 0,
    ToggleYellow = 1,
    ToggleBlack = 2,
}
