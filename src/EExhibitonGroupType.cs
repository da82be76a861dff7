/// <summary>
/// The exhibition hall's wardrobe groups (right toggles); None until one is chosen.
/// </summary>
public enum EExhibitonGroupType
{
    None = 0,
    Cloth = 1,      //衣服
    Ornaments = 2,  //首饰
}
