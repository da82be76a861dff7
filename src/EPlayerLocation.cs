/// <summary>
/// Eleven player locations numbered 0 to 10 in order; WORLD, 0, is what an unset field of this type
/// holds.
/// </summary>
public enum EPlayerLocation
{
    WORLD = 0,
    DANCELOBBY = 1,
    DANCEWAITROOM = 2,
    DANCESCENE = 3,
    WEDDINGHALL = 4,
    WEDDINGROOM = 5,
    WEDDINGSCENE = 6,
    NOVICETEACH = 7,
    GBSCENE = 8,
    GUILDBOSSLOBBY = 9,
    GUILDBOSSSTAGE = 10,
}
