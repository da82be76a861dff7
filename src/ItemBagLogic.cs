using System.Collections.Generic;
using Protocols;
using StaticData;

/// <summary>
/// The player's bag: resource counts and the default clothes.
/// </summary>
public class ItemBagLogic
{
    private static ItemBagLogic s_Instance;

    public static ItemBagLogic Instance
    {
        get { return s_Instance ?? (s_Instance = new ItemBagLogic()); }
    }

    /// <summary>
    /// How much of a resource (a currency, by its SpecialItemResStaticData id) the main player has.
    /// </summary>
    public long GetResCount(int resType)
    {
        return GamePlayer.MainPlayer.PlayerAttr.AttrData.GetCurrencyCount(resType);
    }

    /// <summary>
    /// The default item of each slot for that sex (the DefaultClothEquip table).
    /// </summary>
    public Dictionary<EItemType, int> GetAllDefaultClothEquips(ESex sex)
    {
        Dictionary<EItemType, int> equips = new Dictionary<EItemType, int>();
        foreach (DefaultClothEquip equip in StaticDataVisitor.Instance.GetDataEnumerator<DefaultClothEquip>())
        {
            if (equip.Sex == (int)sex)
            {
                equips[(EItemType)equip.Type] = equip.ItemId;
            }
        }
        return equips;
    }
}
