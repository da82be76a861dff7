/// <summary>
/// Two intro sizes; Big, 0, is the default value.
/// </summary>
public enum IntroType
{
    Big = 0,
    Small = 1,
}
