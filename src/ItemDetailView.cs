using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item detail popup: the name and icon of the item it is shown with (an ItemDetailViewModel).
/// </summary>
public class ItemDetailView : AttachedCommonUI
{
    [SerializeField]
    private Text m_ItemName;

    [SerializeField]
    private Image m_ItemIcon;

    public override void ShowUI(Transform parentTran = null, object uiData = null, bool top = false)
    {
        ItemDetailViewModel model = (ItemDetailViewModel)uiData;
        StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(model.ItemId);
        m_ItemName.text = item == null ? string.Empty : item.Name;
        m_ItemIcon.sprite = Resources.Load<Sprite>("ItemIcon/" + model.ItemId);
        base.ShowUI(parentTran, uiData, top);
    }
}
