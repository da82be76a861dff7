/*
 * Scenes numbered 1 to 4, after None at 0.
 */
namespace Protocols
{
    public enum EDanceScene
    {
        None = 0,
        Circus = 1,
        SweetingWorld = 2,
        Basketball = 3,
        Subway = 4,
    }
}
