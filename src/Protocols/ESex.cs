/*
 * A player's sex as the protocol numbers it, with None as 0.
 */
namespace Protocols
{
    public enum ESex
    {
        None = 0,
        Male = 1,
        Female = 2,
    }
}
