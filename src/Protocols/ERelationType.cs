/*
 * Relation kinds 1 to 3, after None at 0.
 */
namespace Protocols
{
    public enum ERelationType
    {
        None = 0,
        Friend = 1,
        Black = 2,
        Stranger = 3,
    }
}
