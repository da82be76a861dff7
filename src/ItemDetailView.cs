using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item detail popup: the name and icon of the item it is shown with (an ItemDetailViewModel). CommonUI builds
/// it in code, so it makes its own two parts.
/// </summary>
public class ItemDetailView : AttachedCommonUI
{
    private Text m_ItemName;

    private Image m_ItemIcon;

    protected override void Awake()
    {
        base.Awake();
        m_ItemName = CreatePart<Text>("ItemName");
        m_ItemIcon = CreatePart<Image>("ItemIcon");
    }

    public override void ShowUI(Transform parentTran = null, object uiData = null, bool top = false)
    {
        ItemDetailViewModel model = (ItemDetailViewModel)uiData;
        StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(model.ItemId);
        m_ItemName.text = item == null ? string.Empty : item.Name;
        m_ItemIcon.sprite = Resources.Load<Sprite>("ItemIcon/" + model.ItemId);
        base.ShowUI(parentTran, uiData, top);
    }

    private T CreatePart<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(transform);
        return go.AddComponent<T>();
    }
}
