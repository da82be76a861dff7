/*
 * Byte-backed activity kinds 0 to 6, with None as the default.
 */
namespace Protocols
{
    public enum EDGActivityTypes : byte
    {
        None = 0,
        SignIn = 1,
        WeeklyBoom = 2,
        Mission = 3,
        Quest = 4,
        Doodle = 5,
        Intro = 6,
    }
}
