using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward of an activity tier: the item's count and, if asked, its time left.
/// </summary>
public class ActivityRewardItem : MonoBehaviour
{
    [SerializeField]
    private Text m_TxtCount;

    [SerializeField]
    private Text m_TxtLeftTime;

    public void InitItem(CommonItemInfo info, bool showLeftTime)
    {
        m_TxtCount.text = "x" + info.Count;
        m_TxtLeftTime.gameObject.SetActive(showLeftTime);
        m_TxtLeftTime.text = info.LeftTime.ToString();
    }

    public void SetViewVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }
}
