/// <summary>
/// Ten ad kinds numbered 0 to 9 in declaration order, visible only inside its assembly.
/// </summary>
internal enum EVipAdType
{
    VipLevelupReward = 0,
    VipDiscount = 1,
    VipExpPlus = 2,
    VipTurntablePoint = 3,
    VipWishPoolExtraTimes = 4,
    VipDanceGroupGraffitiExtraTimes = 5,
    VipElfOn = 6,
    VipGoodsLeadUp = 7,
    VipAnnouncement = 8,
    VipKickout = 9,
}
