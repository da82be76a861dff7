/*
 * Mall actions numbered 0 to 9 without gaps, with None at 0 and ObtainItem last at 9.
 */
namespace Protocols
{
    public enum EMallAction
    {
        None = 0,
        Buy = 1,
        PlayerGive = 2,
        AskFor = 3,
        SystemGive = 4,
        OpenMall = 5,
        CloseMall = 6,
        PutOnGoods = 7,
        PullOffGoods = 8,
        ObtainItem = 9,
    }
}
