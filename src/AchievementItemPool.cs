using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rows of the achievement list, one prefab per row kind: freed rows wait hidden until asked for again.
/// </summary>
public class AchievementItemPool
{
    readonly Transform m_Parent;
    readonly GameObject[] m_Prefabs;
    readonly Dictionary<AchievementTipItemBase, int> m_ItemTypes = new Dictionary<AchievementTipItemBase, int>();
    readonly Dictionary<int, Stack<AchievementTipItemBase>> m_FreeItems = new Dictionary<int, Stack<AchievementTipItemBase>>();

    /// <summary>
    /// Rows are shown under parent, freed ones too; the view passes no freeParent.
    /// </summary>
    public AchievementItemPool(Transform parent, Transform freeParent, GameObject[] prefabs)
    {
        m_Parent = parent;
        m_Prefabs = prefabs;
    }

    /// <summary>
    /// A row of that kind placed last under the parent, or null when no prefab shows that kind.
    /// </summary>
    public AchievementTipItemBase GetAchievementItem(int type)
    {
        if (type < 0 || type >= m_Prefabs.Length)
            return null;

        AchievementTipItemBase item;
        Stack<AchievementTipItemBase> free;
        if (m_FreeItems.TryGetValue(type, out free) && free.Count > 0)
        {
            item = free.Pop();
        }
        else
        {
            GameObject obj = Object.Instantiate(m_Prefabs[type]);
            obj.transform.SetParent(m_Parent);
            GlobalFunc.InitialRectTransform(obj.GetComponent<RectTransform>());
            item = obj.GetComponent<AchievementTipItemBase>();
            m_ItemTypes.Add(item, type);
        }
        item.transform.SetAsLastSibling();
        item.gameObject.SetActive(true);
        return item;
    }

    public void FreeAchievementItem(AchievementTipItemBase item)
    {
        item.gameObject.SetActive(false);

        Stack<AchievementTipItemBase> free;
        if (!m_FreeItems.TryGetValue(m_ItemTypes[item], out free))
        {
            free = new Stack<AchievementTipItemBase>();
            m_FreeItems.Add(m_ItemTypes[item], free);
        }
        free.Push(item);
    }

    /// <summary>
    /// Destroys the freed rows and forgets every row; rows in use are their owner's to destroy.
    /// </summary>
    public void Clear()
    {
        foreach (var free in m_FreeItems.Values)
        {
            foreach (var item in free)
            {
                Object.Destroy(item.gameObject);
            }
        }
        m_FreeItems.Clear();
        m_ItemTypes.Clear();
    }
}
