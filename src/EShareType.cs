/// <summary>
/// Two share kinds; SharePhoto, 0, is the default value.
/// </summary>
public enum EShareType
{
    SharePhoto = 0,
    ShareText = 1,
}
