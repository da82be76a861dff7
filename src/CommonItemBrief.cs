using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A small item view: the item's icon, its count and, if asked, its time left.
/// </summary>
public class CommonItemBrief : MonoBehaviour
{
    [SerializeField]
    private Image m_ItemIcon;

    [SerializeField]
    private Text m_TxtCount;

    [SerializeField]
    private Text m_TxtLeftTime;

    public void InitItem(CommonItemInfo info, bool showLeftTime, bool showCount)
    {
        m_ItemIcon.sprite = Resources.Load<Sprite>("ItemIcon/" + info.ItemId);
        m_TxtCount.text = "x" + info.Count;
        m_TxtCount.gameObject.SetActive(showCount);
        m_TxtLeftTime.text = info.LeftTime.ToString();
        m_TxtLeftTime.gameObject.SetActive(showLeftTime);
    }

    public void SetViewVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }
}
