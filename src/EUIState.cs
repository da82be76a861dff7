/// <summary>
/// Values 0 to 5 are listed in declaration order.
/// </summary>
public enum EUIState
{
    Ready = 0,
    Prepare = 1,
    Loading = 2,
    Waiting = 3,
    AlreadyHide = 4,
    Show = 5,
}
