/*
 * Play ways 1 and 2 between None 0 and Max 3.
 */
namespace Protocols
{
    public enum EPlayWay
    {
        None = 0,
        Normal = 1,
        Love = 2,
        Max = 3,
    }
}
