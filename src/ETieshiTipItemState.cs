/// <summary>
/// Three tip item states numbered 0 to 2; Normal, 0, is the default.
/// </summary>
public enum ETieshiTipItemState
{
    Normal = 0,
    MovingUp = 1,
    MovingLeft = 2,
}
