using UnityEngine;

/// <summary>
/// The approach circle of a note: it shrinks from StartScale onto the note over the circle time (the moment
/// to press), stays through the bad time, and then closes again or hides.
/// </summary>
public class OsuElemCircle : MonoBehaviour
{
    public const float StartScale = 3f;

    private float m_fCircleTime;
    private float m_fBadTime;
    private float m_fOpenTime;
    private int m_nLoop;

    /// <summary>
    /// Starts the circle fStartTime seconds into its closing; it closes nLoop times (-1: until stopped).
    /// </summary>
    public void EnableCircle(float fCircleTime, float fStartTime, float fBadTime, int nLoop)
    {
        m_fCircleTime = fCircleTime;
        m_fBadTime = fBadTime;
        m_fOpenTime = Time.time - fStartTime;
        m_nLoop = nLoop;
        enabled = true;
        gameObject.SetActive(true);
    }

    void Update()
    {
        float fTime = Time.time - m_fOpenTime;
        if (fTime > m_fCircleTime + m_fBadTime)
        {
            if (m_nLoop > 0 && --m_nLoop == 0)
            {
                gameObject.SetActive(false);
                return;
            }
            m_fOpenTime += m_fCircleTime + m_fBadTime;
            fTime -= m_fCircleTime + m_fBadTime;
        }

        float fScale = fTime < m_fCircleTime ? StartScale + (1f - StartScale) * fTime / m_fCircleTime : 1f;
        transform.localScale = new Vector3(fScale, fScale, fScale);
    }
}
