using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match's song panel: name, singer, tempo, the time played and the section reached.
/// </summary>
public class MatchBasicInfo : MonoBehaviour
{
    [SerializeField]
    private Text m_MusicName;
    [SerializeField]
    private Text m_SingerName;
    [SerializeField]
    private Text m_BPM;
    [SerializeField]
    private Text m_Time;
    [SerializeField]
    private Text m_Section;

    public void SetBasicInfo(string musicName, string singerName, float fBPM)
    {
        m_MusicName.text = musicName;
        m_SingerName.text = singerName;
        m_BPM.text = fBPM.ToString();
    }

    /// <summary>
    /// Shows "played/total" as mm:ss.
    /// </summary>
    public void UpdateTime(float fCurTime, float fTotalTime)
    {
        m_Time.text = FormatTime(fCurTime) + "/" + FormatTime(fTotalTime);
    }

    public void UpdateSection(int nCurSection, int nTotalSection)
    {
        m_Section.text = nCurSection + "/" + nTotalSection;
    }

    private static string FormatTime(float fTime)
    {
        int nSeconds = (int)fTime;
        return string.Format("{0:D2}:{1:D2}", nSeconds / 60, nSeconds % 60);
    }
}
