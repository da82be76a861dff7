/// <summary>
/// Two display styles; TipBox, 0, is the default value.
/// </summary>
public enum EShowType
{
    TipBox = 0,
    BubbleTips = 1,
}
