/// <summary>
/// Source contexts numbered 0 to 8 in declaration order, with None as 0.
/// </summary>
public enum EOperateFromType
{
    None = 0,
    Chat = 1,
    Friend = 2,
    Friend_BlackList = 3,
    MyDanceGroup = 4,
    WaitingRoom = 5,
    WeddingRoom = 6,
    Wish = 7,
    Invitation = 8,
}
