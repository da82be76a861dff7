using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the item views: the item's data and icon, and its detail popup.
/// </summary>
public class CommonItemBase : MonoBehaviour
{
    [SerializeField]
    private Image m_ItemIcon;

    private int m_ItemId;

    //详情里能否购买、是否展示模型
    private bool m_CanBuy;
    private bool m_ShowModel;

    /// <summary>
    /// Null when the item table has no such item.
    /// </summary>
    public StaticData.ItemStaticData ItemStaticData { get; private set; }

    /// <summary>
    /// Looks the item up and shows its icon ("ItemIcon/" + id); canBuy and showModel are passed to the detail popup.
    /// </summary>
    public void InitItem(int itemId, bool canBuy, bool showModel)
    {
        m_ItemId = itemId;
        m_CanBuy = canBuy;
        m_ShowModel = showModel;
        ItemStaticData = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(itemId);
        m_ItemIcon.sprite = Resources.Load<Sprite>("ItemIcon/" + itemId);
    }

    /// <summary>
    /// Opens the item detail popup on this item.
    /// </summary>
    protected void ShowDetailView()
    {
        ItemDetailViewModel model = new ItemDetailViewModel();
        model.ItemId = m_ItemId;
        model.CanBuy = m_CanBuy;
        model.ShowModel = m_ShowModel;
        CommonUI.Instance.ItemDetailView.ShowUI(null, model);
    }

    public virtual void OnItemClick()
    {
        ShowDetailView();
    }

    protected virtual void Update()
    {
    }
}
