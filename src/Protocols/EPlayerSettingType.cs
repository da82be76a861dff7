/*
 * Setting keys numbered 0 to 9 without gaps, with None at 0; there is no Max member, so
 * MusicVideo, 9, is the highest.
 */
namespace Protocols
{
    public enum EPlayerSettingType
    {
        None = 0,
        BackgroundMusic = 1,
        GameSound = 2,
        StrangerInvite = 3,
        ApplyForCouple = 4,
        DancePerspective = 5,
        CloseScene = 6,
        ClothSpecialEffects = 7,
        AutoReady = 8,
        MusicVideo = 9,
    }
}
