/// <summary>
/// Four movement modes numbered 0 to 3; Sit, 0, is the default.
/// </summary>
public enum PlayerMoveType
{
    Sit = 0,
    Stand = 1,
    Walk = 2,
    Fly = 3,
}
