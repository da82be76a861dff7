/*
 * Single member WishAddIntimacy at 0, which is also the default.
 */
namespace Protocols
{
    public enum ECoupleExtraType
    {
        WishAddIntimacy = 0,
    }
}
