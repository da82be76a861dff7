/// <summary>
/// Two cart kinds; MallCart, 0, is the default value.
/// </summary>
public enum EShoppingCartType
{
    MallCart = 0,
    QuickCart = 1,
}
