using System;
using System.Collections.Generic;
using Protocols;
using StaticData;

/// <summary>
/// The exhibition hall's tables: the boutique suits and the wardrobe, by sex and level.
/// </summary>
public class ExhibitionData
{
    private static ExhibitionData s_Instance;

    //精品套装编号，按性别和等级
    private Dictionary<int, List<int>> m_BoutiqueIds = new Dictionary<int, List<int>>();

    //衣橱，按性别、等级和分组
    private Dictionary<int, List<CostumeOrnament>> m_Costumes = new Dictionary<int, List<CostumeOrnament>>();

    public static ExhibitionData Instance
    {
        get { return s_Instance ?? (s_Instance = new ExhibitionData()); }
    }

    /// <summary>
    /// Sorts the Boutique and CostumeOrnament rows by sex, level (and group).
    /// </summary>
    public void Load()
    {
        m_BoutiqueIds.Clear();
        foreach (Boutique boutique in StaticDataVisitor.Instance.GetDataEnumerator<Boutique>())
        {
            GetOrAdd(m_BoutiqueIds, Key(boutique.Sex, boutique.Level, 0)).Add(boutique.Id);
        }

        m_Costumes.Clear();
        foreach (CostumeOrnament costume in StaticDataVisitor.Instance.GetDataEnumerator<CostumeOrnament>())
        {
            GetOrAdd(m_Costumes, Key(costume.Sex, costume.Level, costume.GroupType)).Add(costume);
        }
    }

    /// <summary>
    /// Null when that sex and level have no suit.
    /// </summary>
    public List<int> GetBoutiqueIdList(ESex sex, EExhibitionLevel level)
    {
        List<int> idList = null;
        m_BoutiqueIds.TryGetValue(Key((int)sex, (int)level, 0), out idList);
        return idList;
    }

    public Boutique GetBoutiqueById(int id)
    {
        return StaticDataVisitor.Instance.GetDataById<Boutique>(id);
    }

    /// <summary>
    /// The wardrobe of that sex, level and group; empty when there is none.
    /// </summary>
    public List<CostumeOrnament> GetCostumeOrnamentList(ESex sex, EExhibitionLevel level, EExhibitonGroupType group)
    {
        List<CostumeOrnament> list = null;
        m_Costumes.TryGetValue(Key((int)sex, (int)level, (int)group), out list);
        return list ?? new List<CostumeOrnament>();
    }

    /// <summary>
    /// Item ids separated by '|'; an empty string is an empty list.
    /// </summary>
    public List<int> ParseEquipString(string equips)
    {
        List<int> idList = new List<int>();
        foreach (string id in equips.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            idList.Add(int.Parse(id));
        }
        return idList;
    }

    private static int Key(int sex, int level, int group)
    {
        return (sex * 100 + level) * 100 + group;
    }

    private static List<T> GetOrAdd<T>(Dictionary<int, List<T>> lists, int key)
    {
        List<T> list = null;
        if (!lists.TryGetValue(key, out list))
        {
            list = new List<T>();
            lists[key] = list;
        }
        return list;
    }
}
