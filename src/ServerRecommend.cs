/// <summary>
/// Three values numbered 1 to 3; none is 0, so the default names no member.
/// </summary>
public enum ServerRecommend
{
    Commend = 1,
    Hot = 2,
    Normal = 3,
}
