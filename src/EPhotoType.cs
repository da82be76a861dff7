/// <summary>
/// Six photo kinds numbered 0 to 5; Face, at 0, is the default value.
/// </summary>
public enum EPhotoType
{
    Face = 0,
    MMProfile = 1,
    ScreenShot = 2,
    PersonalPhotoWall = 3,
    CouplePhotoWall = 4,
    GuildPhotoWall = 5,
}
