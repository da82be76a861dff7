/// <summary>
/// 引导任务: each value is the template id of the quest that a guide proc walks through.
/// </summary>
public enum EGuideQuestId
{
    MatchTeach = 140,
    DanceLobby = 141,
    CreateWaitRoom = 142,
    SetWaitRoom = 143,
    SignIn = 144,
    SevenDayTarget = 145,
    ChangeCloth = 146,
    HornChat = 147,
    ShoppingMall = 148,
}
