/*
 * Round grades from Miss 0 up to Perfect 4; Max is 5.
 */
namespace Protocols
{
    public enum ERoundRank
    {
        Miss = 0,
        Bad = 1,
        Good = 2,
        Great = 3,
        Perfect = 4,
        Max = 5,
    }
}
