/// <summary>
/// Six ad kinds numbered 0 to 5, visible only inside its assembly.
/// </summary>
internal enum EVipFairyAdType
{
    VipElfSecretaryDiscountLimit = 0,
    VipWishAddIntimacy = 1,
    VipKeepDanceGroupPoint = 2,
    VipDanceGroupDevoteAddition = 3,
    VipDanceGroupShopDiscount = 4,
    VipGodBless = 5,
}
