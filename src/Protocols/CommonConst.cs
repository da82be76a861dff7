/*
 * A single named constant, -1; it must be cast to int to be used as a number.
 */
namespace Protocols
{
    public enum CommonConst
    {
        GateGroupCatagoryInvalidValue = -1,
    }
}
