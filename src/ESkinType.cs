/// <summary>
/// Two skin regions; Body, 0, is the default value.
/// </summary>
public enum ESkinType
{
    Body = 0,
    Leg = 1,
}
