using System.Collections.Generic;
using Protocols;
using StaticData;

/// <summary>
/// The player's bag: resource counts and the default clothes.
/// </summary>
public class ItemBagLogic
{
    private static ItemBagLogic s_Instance;

    private readonly Dictionary<int, long> m_ResCounts = new Dictionary<int, long>();

    public static ItemBagLogic Instance
    {
        get { return s_Instance ?? (s_Instance = new ItemBagLogic()); }
    }

    /// <summary>
    /// How much of a resource (a currency, by its SpecialItemResStaticData id) the player has.
    /// </summary>
    public long GetResCount(int resType)
    {
        long count;
        m_ResCounts.TryGetValue(resType, out count);
        return count;
    }

    /// <summary>
    /// Sets a count: no message these scripts handle carries the counts.
    /// </summary>
    public void SetResCount(int resType, long count)
    {
        m_ResCounts[resType] = count;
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
