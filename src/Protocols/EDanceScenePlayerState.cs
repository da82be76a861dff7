/*
 * Player states numbered 0 to 8 in declaration order, with None at 0.
 */
namespace Protocols
{
    public enum EDanceScenePlayerState
    {
        None = 0,
        Wait = 1,
        Equip = 2,
        Ready = 3,
        ToStart = 4,
        Start = 5,
        ToEnd = 6,
        Busy = 7,
        End = 8,
    }
}
