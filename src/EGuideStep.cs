/// <summary>
/// 引导步骤: each quest's steps form one block in flow order, so range checks and step + 1 hold.
/// </summary>
public enum EGuideStep
{
    /// <summary>
    /// None is 0 and belongs to no quest's block, so no block range check matches it.
    /// </summary>
    None,

    //新手教学
    NoviceTeach_ClickLeft,
    /// <summary>
    /// Values are implicit and consecutive, so inserting or reordering a member renumbers every
    /// later one, and any stored or compared number changes with it.
    /// </summary>
    NoviceTeach_ClickUp,
    NoviceTeach_ClickSpace,
    NTOsu_ClickOneClick,
    NTOsu_ClickMultiClickFirst,
    NTOsu_ClickMultiClickSecond,
    NTOsu_SlideOneSlide,
    NTOsu_PointerDownLongPress,
    NTLyric_OneClickFirst,
    NTLyric_OneClickSecond,
    NTLyric_MixClick,
    NTLyric_OnePressFirst,
    NTLyric_OnePressSecond,
    NTLyric_MixPress,
    NTBeatup_OneClickFirst,
    NTBeatup_OneClickSecond,
    NTBeatup_MixClickFirst,
    NTBeatup_MixClickSecond,
    NTBeatup_Press,

    //日常任务
    Quest_ClickTaskMenu,
    Quest_CompleteTaskMenu,
    Quest_CompleteTask,
    Quest_TaskTitle,
    Quest_TaskDesc,
    Quest_TaskClose,

    //舞步大厅
    DanceLobby_ClickLobby,

    //创建房间
    CreateWaitRoom_ClickCreate,

    //设置房间
    SetWaitRoom_ClickSelect,
    SetWaitRoom_SelectDesc,
    SetWaitRoom_ConfirmSelect,
    SetWaitRoom_ClickStart,

    //签到
    SignIn_ClickSignInIcon,
    SignIn_ClickSignInBtn,
    SignIn_ShowMoodPanel,
    SignIn_ConfirmSignIn,
    SignIn_ConfirmBuff,
    SignIn_SignInClose,

    //七日目标
    SevenDayTarget_ClickAC,
    SevenDayTarget_TitleDesc,
    SevenDayTarget_ClickRewardBtn,
    SevenDayTarget_ACClose,

    //换装
    ChangeCloth_ClickBagMenu,
    ChangeCloth_SelectClothType,
    ChangeCloth_ClickItemElem,
    ChangeCloth_SaveCloth,

    //喇叭聊天
    HornChat_ClickMiniChat,
    HornChat_ClickCurChannelText,
    HornChat_ClickChannelBtn,
    HornChat_InputText,
    HornChat_ClickSendBtn,

    //商场购物
    Mall_ClickMall,
    Mall_ShowMoney,
    Mall_ClickClothToggle,
    Mall_ClickHairToggle,
    Mall_ClickGoodItem,
    Mall_ClickBuyBtn,
    Mall_ClickShoppingCartBtn,
    /// <summary>
    /// The ShoppingCart steps continue the mall block instead of starting a new one, so a range
    /// from Mall_ClickMall to ShoppingCart_ClickPayBtn includes them.
    /// </summary>
    ShoppingCart_ShowDuration,
    ShoppingCart_ShowVipDiscount,
    ShoppingCart_ClickPayBtn,

    //匹配并学习
    MatchTeach_ClickSetIcon,
    MatchTeach_SelectTeachTab,
    /// <summary>
    /// MatchTeach's block comes last although its quest id (140) is the lowest, so step order does
    /// not follow EGuideQuestId order.
    /// </summary>
    MatchTeach_ClickTeachBtn,

    /// <summary>
    /// Max is one past the last step, so it can serve as an exclusive bound over all steps.
    /// </summary>
    Max,
}
