/// <summary>
/// Two kinds: Internal is 0 and the default, Momo is 1.
/// </summary>
public enum EThirdType
{
    Internal = 0,
    Momo = 1,
}
