/*
 * Three kinds numbered 0 to 2; Internal, 0, is the default.
 */
namespace Protocols
{
    public enum EPTYPE
    {
        Internal = 0,
        MomoSDK = 1,
        MultiSDK = 2,
    }
}
