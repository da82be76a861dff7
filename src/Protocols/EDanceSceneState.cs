/*
 * Scene states 0 to 6, then CountDownToDestroy at 99 and Destroy at 100, well past the rest.
 */
namespace Protocols
{
    public enum EDanceSceneState
    {
        None = 0,
        Idle = 1,
        Waiting = 2,
        Preparing = 3,
        Playing = 4,
        Ending = 5,
        End = 6,
        CountDownToDestroy = 99,
        Destroy = 100,
    }
}
