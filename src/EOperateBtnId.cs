/// <summary>
/// Button identifiers numbered 0 to 21 with None as 0; value 12 is skipped, so from AppintJob at 13
/// onward a value no longer equals its position in the list.
/// </summary>
public enum EOperateBtnId
{
    None = 0,
    SeeZone = 1,
    PrivateChat = 2,
    InviteJoinScene = 3,
    Wish = 4,
    ApplyFriend = 5,
    DeleteFriend = 6,
    InviteDanceGroup = 7,
    AddBlack = 8,
    DeleteBlack = 9,
    Notice = 10,
    ChangeRemarkName = 11,
    AppintJob = 13,
    KickDG = 14,
    KickWaitRoom = 15,
    AppintJudge = 16,
    AppintAudiance = 17,
    AppointHost = 18,
    AppointDancer = 19,
    ApplyMomoFriend = 20,
    SeeClothes = 21,
}
