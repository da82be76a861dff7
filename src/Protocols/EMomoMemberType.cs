/*
 * Member tiers 0 to 4, with Non at 0.
 */
namespace Protocols
{
    public enum EMomoMemberType
    {
        Non = 0,
        Normal = 1,
        Annual = 2,
        Flagship = 3,
        AnnualSVIP = 4,
    }
}
