/// <summary>
/// Three share targets numbered 0 to 2 in declaration order.
/// </summary>
public enum SharePlatform
{
    QQ = 0,
    MOMO = 1,
    WeChat = 2,
}
