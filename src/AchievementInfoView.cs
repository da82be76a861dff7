/*
 * Shows a list of achievement entries, either the player's own or another player's next to a
 * compact comparison column. RefreshView sets the main scroll area's width, returns earlier
 * entries to a lazily created pool, sorts the incoming achievements and fills both columns,
 * reusing compact items by position. SetViewVisible acts only when the active state really
 * changes: hiding destroys every created item through Release, and showing scrolls both lists back
 * to the top. The drag and scroll handlers pass each pointer event to both scroll rects so the two
 * columns move together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Protocols;

public class AchievementInfoView : MonoBehaviour
{
    [SerializeField]
    private Transform m_Parent;
    [SerializeField]
    private Transform m_SimpleItemParent;
    [SerializeField]
    private GameObject[] m_AchievementPrebs;

    [SerializeField]
    private GameObject m_SimpleAchievementPreb;
    [SerializeField]
    private GameObject m_CompareObj;

    [SerializeField]
    private ScrollRect m_MyScrollRect;
    [SerializeField]
    private ScrollRect m_SimpleScrollRect;
    /// <summary>
    /// Main scroll width: index 0 when viewing another player, which leaves room for the comparison
    /// column, and index 1 for the player's own list.
    /// </summary>
    private float[] m_MyScrollRectWidth = { 397.0f, 498.0f };

    private List<SimpleAchievementItem> m_SimpleItemList = new List<SimpleAchievementItem>();

    private AchievementItemPool m_ItemPool;
    /// <summary>
    /// Built on first access, so the pool exists whether RefreshView or Release runs first.
    /// </summary>
    public AchievementItemPool ItemPool
    {
        get
        {
            if (m_ItemPool == null)
            {
                m_ItemPool = new AchievementItemPool(m_Parent, null, m_AchievementPrebs);
            }
            return m_ItemPool;
        }
    }

    private List<AchievementTipItemBase> m_AchievementItemList = new List<AchievementTipItemBase>();

    public void SetViewVisible(bool visible)
    {
        // Returning early when the state already matches keeps a repeated show from resetting the
        // scroll and a repeated hide from destroying items that are already gone.
        if (this.gameObject.activeSelf != visible)
        {
            m_CompareObj.SetActive(false);
            gameObject.SetActive(visible);

            if (!visible)
            {
                Release();
            }
            else
            {
                BackToTop();
            }
        }

    }


    public void RefreshView(List<AchievementItem> list, bool isSelf)
    {
        RectTransform scrollRtf = m_MyScrollRect.gameObject.GetComponent<RectTransform>();
        Vector2 prevSize = scrollRtf.sizeDelta;
        prevSize.x = !isSelf ? m_MyScrollRectWidth[0] : m_MyScrollRectWidth[1];
        scrollRtf.sizeDelta = prevSize;

        //清理界面
        int i;
        // Entries from the previous refresh go back to the pool before new ones are taken, so the
        // pool can hand them out again below.
        for (i = 0; i < m_AchievementItemList.Count; i++)
        {
            ItemPool.FreeAchievementItem(m_AchievementItemList[i]);
        }
        m_AchievementItemList.Clear();

        List<AchievementUnit> sortList = new List<AchievementUnit>();
        for (int j = 0; j < list.Count; j++)
        {
            AchievementUnit unit = new AchievementUnit(list[j]);
            sortList.Add(unit);
        }
        // Completed achievements come first, earliest completeDate first, then default-flag
        // achievements by ascending priority. For example, completed dates 5 and 3 plus pending
        // priorities 2 and 1 sort as date 3, date 5, priority 1, priority 2. Any pair the first
        // three branches do not match returns 1.
        sortList.Sort((AchievementUnit a1, AchievementUnit a2) =>
        {
            if (a1.flag == EAchievementFlag.Completed && a2.flag == default(EAchievementFlag))
            {
                return -1;
            }
            else if (a1.flag == EAchievementFlag.Completed && a2.flag == EAchievementFlag.Completed)
            {
                return a1.completeDate.CompareTo(a2.completeDate);
            }
            else if (a1.flag == default(EAchievementFlag) && a2.flag == default(EAchievementFlag))
            {
                return a1.priority - a2.priority;
            }
            else
            {
                return 1;
            }
        });


        for (int j = 0; j < sortList.Count; j++)
        {
            // When the pool returns null for this type, nothing is shown or tracked, but the
            // compact column below still gets an entry at this index.
            AchievementTipItemBase item = ItemPool.GetAchievementItem(sortList[j].achievementType);
            if (item != null)
            {
                item.ShowView(sortList[j]);
                m_AchievementItemList.Add(item);
            }

            if (!isSelf)
            {
                SimpleAchievementItem simpleItem;
                // Compact items persist across refreshes and are reused by index; a new prefab is
                // instantiated only when the list is longer than any earlier one.
                if (j < m_SimpleItemList.Count)
                {
                    simpleItem = m_SimpleItemList[j];
                }
                else
                {
                    GameObject obj = Instantiate(m_SimpleAchievementPreb);
                    obj.transform.SetParent(m_SimpleItemParent);
                    GlobalFunc.InitialRectTransform(obj.GetComponent<RectTransform>());
                    simpleItem = obj.GetComponent<SimpleAchievementItem>();
                    m_SimpleItemList.Add(simpleItem);
                }
                // The compact entry's completed state comes from AchievementLogic by achievement
                // id, not from the unit's own flag.
                simpleItem.Init(sortList[j].medalId, sortList[j].achievementName, AchievementLogic.Instance.IsCompleted(sortList[j].achievementId));
                simpleItem.SetViewVisible(true);
            }
        }

        if (!isSelf)
        {
            m_CompareObj.SetActive(true);
            // Compact items left over from a longer earlier list are hidden rather than destroyed,
            // so a later refresh can reuse them.
            if (sortList.Count < m_SimpleItemList.Count)
            {
                for (int j = sortList.Count; j < m_SimpleItemList.Count; j++)
                {
                    m_SimpleItemList[j].SetViewVisible(false);
                }
            }
        }
        else
        {
            m_CompareObj.SetActive(false);
        }
    }


    public void OnInitializeDrag(BaseEventData data)
    {
        // The cast gives null when the event is not a PointerEventData; every handler below
        // forwards events the same way.
        m_MyScrollRect.OnInitializePotentialDrag(data as PointerEventData);
        m_SimpleScrollRect.OnInitializePotentialDrag(data as PointerEventData);
    }

    public void OnDrag(BaseEventData data)
    {
        m_MyScrollRect.OnDrag(data as PointerEventData);
        m_SimpleScrollRect.OnDrag(data as PointerEventData);
    }

    public void OnBeginDrag(BaseEventData data)
    {
        m_MyScrollRect.OnBeginDrag(data as PointerEventData);
        m_SimpleScrollRect.OnBeginDrag(data as PointerEventData);
    }


    public void OnEndDrag(BaseEventData data)
    {
        m_MyScrollRect.OnEndDrag(data as PointerEventData);
        m_SimpleScrollRect.OnEndDrag(data as PointerEventData);
    }

    public void OnScroll(BaseEventData data)
    {
        m_MyScrollRect.OnScroll(data as PointerEventData);
        m_SimpleScrollRect.OnScroll(data as PointerEventData);
    }

    private void Release()
    {
        for (int i = 0; i < m_SimpleItemList.Count; i++)
        {
            SimpleAchievementItem item = m_SimpleItemList[i];
            Destroy(item.gameObject);
        }
        m_SimpleItemList.Clear();

        // After this, both tracking lists are empty, so the next RefreshView instantiates compact
        // items again and takes fresh items from the pool.
        ItemPool.Clear();
        for (int i = 0; i < m_AchievementItemList.Count; i++)
        {
            AchievementTipItemBase item = m_AchievementItemList[i];
            Destroy(item.gameObject);
        }
        m_AchievementItemList.Clear();
    }

    private void BackToTop()
    {
        // Zeroing y on each content's anchored position puts it at the top, and zeroing the scroll
        // velocity stops leftover inertia from moving it afterwards.
        RectTransform rt = m_Parent.gameObject.GetComponent<RectTransform>();
        Vector3 rtLocalPos = rt.anchoredPosition3D;
        rtLocalPos.y = 0;
        rt.anchoredPosition3D = rtLocalPos;
        m_MyScrollRect.velocity = Vector2.zero;


        RectTransform rt1 = m_SimpleItemParent.gameObject.GetComponent<RectTransform>();
        Vector3 rtLocalPos1 = rt1.anchoredPosition3D;
        rtLocalPos1.y = 0;
        rt1.anchoredPosition3D = rtLocalPos1;
        m_SimpleScrollRect.velocity = Vector2.zero;
    }
}
