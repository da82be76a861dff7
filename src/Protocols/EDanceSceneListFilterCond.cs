/*
 * Filter conditions 0 to 2, with None at 0.
 */
namespace Protocols
{
    public enum EDanceSceneListFilterCond
    {
        None = 0,
        State = 1,
        Mode = 2,
    }
}
