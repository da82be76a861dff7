/// <summary>
/// Two photo sizes; Small, 0, is also the default value of this type.
/// </summary>
public enum EPhotoSize
{
    Small = 0,
    Big = 1,
}
