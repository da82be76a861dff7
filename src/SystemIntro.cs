using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A system's introduction text over its window.
/// </summary>
public class SystemIntro : MonoBehaviour
{
    [SerializeField]
    private Text m_IntroText;

    public void ShowView(string text)
    {
        m_IntroText.text = text;
        gameObject.SetActive(true);
    }
}
