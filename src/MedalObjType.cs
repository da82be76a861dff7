/// <summary>
/// Two medal target kinds; Image, 0, is the default value.
/// </summary>
public enum MedalObjType
{
    Image = 0,
    Renderer = 1,
}
