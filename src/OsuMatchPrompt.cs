using UnityEngine;

/// <summary>
/// The light trail shown as a section begins, until its first note arrives.
/// </summary>
public class OsuMatchPrompt : MonoBehaviour
{
    private float m_fHideTime = 0f;

    /// <summary>
    /// Shows the prompt for fGapTime seconds.
    /// </summary>
    public void ActivePrompt(float fGapTime)
    {
        m_fHideTime = Time.time + fGapTime;
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (Time.time >= m_fHideTime)
            gameObject.SetActive(false);
    }
}
