/// <summary>
/// The exhibition hall's levels (top toggles); None until one is chosen.
/// </summary>
public enum EExhibitionLevel
{
    None = 0,
    Legend = 1,     //传奇
    Epic = 2,       //史诗
}
