using UnityEngine;

/// <summary>
/// One medal on the head title: its icon from the medal row.
/// </summary>
public class MedalItem : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer m_MedalSprite;

    /// <summary>
    /// 显示该勋章的图标
    /// </summary>
    public void Init(int medalId)
    {
        StaticData.MedalEntry medalEntry = AchievementLogic.Instance.GetMedalEntryById(medalId);
        m_MedalSprite.sprite = medalEntry != null ? Resources.Load<Sprite>(medalEntry.IconPath + "/" + medalEntry.Icon) : null;
    }

    public void SetViewVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }
}
