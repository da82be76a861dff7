/*
 * Only None, 0, and SevenDayCrazy, 1, are named.
 */
namespace Protocols
{
    public enum EFunctionType
    {
        None = 0,
        SevenDayCrazy = 1,
    }
}
