using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the compare column: the achievement, its medal mark and whether the local player has it.
/// </summary>
public class SimpleAchievementItem : MonoBehaviour
{
    [SerializeField]
    private Text m_NameTxt;

    [SerializeField]
    private GameObject m_MedalObj;

    [SerializeField]
    private GameObject m_CompletedObj;

    public void Init(int medalId, string achievementName, bool isCompleted)
    {
        m_NameTxt.text = achievementName;
        m_MedalObj.SetActive(medalId > 0);
        m_CompletedObj.SetActive(isCompleted);
    }

    public void SetViewVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }
}
