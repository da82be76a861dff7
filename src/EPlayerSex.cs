/// <summary>
/// An item's sex code: Male and Female are the numbers of Protocols.ESex, Common fits either sex.
/// </summary>
public enum EPlayerSex
{
    Common = 0,
    Male = 1,
    Female = 2,
}
