/*
 * Position states 0 to 3, with None as the default.
 */
namespace Protocols
{
    public enum EPositionState
    {
        None = 0,
        Male = 1,
        Female = 2,
        Closed = 3,
    }
}
