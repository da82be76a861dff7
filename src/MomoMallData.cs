using StaticData;

/// <summary>
/// The mall's goods, served from the MomoGoods table by good id.
/// </summary>
public class MomoMallData
{
    private static MomoMallData s_Instance;

    public static MomoMallData Instance
    {
        get { return s_Instance ?? (s_Instance = new MomoMallData()); }
    }

    /// <summary>
    /// Null when the mall has no such good.
    /// </summary>
    public MomoGoods GetMomoGoodByGoodId(int goodId)
    {
        return StaticDataVisitor.Instance.GetDataById<MomoGoods>(goodId);
    }

    /// <summary>
    /// The good that sells this item; null when the mall does not sell it.
    /// </summary>
    public MomoGoods GetMomoGoodByItemId(int itemId)
    {
        foreach (MomoGoods good in StaticDataVisitor.Instance.GetDataEnumerator<MomoGoods>())
        {
            if (good.ItemId == itemId)
            {
                return good;
            }
        }
        return null;
    }
}
