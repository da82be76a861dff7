/// <summary>
/// Four usage contexts numbered 0 to 3; PersonBoard, 0, is the default.
/// </summary>
public enum EUseType
{
    PersonBoard = 0,
    RankSingle = 1,
    RankCouple = 2,
    OperatePanelSeeClothes = 3,
}
