/*
 * Challenge states 0 to 3, with None at 0 as the default.
 */
namespace Protocols
{
    public enum ChallengeState
    {
        None = 0,
        Challenging = 1,
        ChallengeSucceeded = 2,
        ChallengeFailed = 3,
    }
}
