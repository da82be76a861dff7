/*
 * Job ranks 0 to 5, with None at 0 and Leader at 1.
 */
namespace Protocols
{
    public enum EDGJob
    {
        None = 0,
        Leader = 1,
        ViceLeader = 2,
        Manager = 3,
        Elite = 4,
        Member = 5,
    }
}
