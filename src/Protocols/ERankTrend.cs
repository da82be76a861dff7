/*
 * Rank trends 0 to 4; UnChanged, 0, is the default.
 */
namespace Protocols
{
    public enum ERankTrend
    {
        UnChanged = 0,
        In = 1,
        Out = 2,
        Up = 3,
        Down = 4,
    }
}
