using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the achievement list: the achievement's name and whether it is completed.
/// </summary>
public class AchievementTipItemBase : MonoBehaviour
{
    [SerializeField]
    protected Text m_NameTxt;

    [SerializeField]
    protected GameObject m_CompletedObj;

    public virtual void ShowView(AchievementUnit unit)
    {
        m_NameTxt.text = unit.achievementName;
        m_CompletedObj.SetActive(unit.flag == Protocols.EAchievementFlag.Completed);
    }
}
