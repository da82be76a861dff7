/// <summary>
/// Six operations numbered 0 to 5; Max, 6, equals their count.
/// </summary>
public enum EOsuOperator
{
    OneClick = 0,
    MultiClick = 1,
    LongPress = 2,
    OneSlide = 3,
    LineSlide = 4,
    CurveSlide = 5,
    Max = 6,
}
