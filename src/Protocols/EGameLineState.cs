/*
 * Line states 0 to 3, with None as the default.
 */
namespace Protocols
{
    public enum EGameLineState
    {
        None = 0,
        Full = 1,
        Normal = 2,
        Idle = 3,
    }
}
