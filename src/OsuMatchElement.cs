using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One note of the Osu match. It opens at its time and its circle closes on it over OsuMatchOperator.CircleTime:
/// the press is judged by how far it falls from that moment (Perfect within a quarter of BadTime ... Bad within
/// BadTime). A long press or line slide is held and its release judged the same way at the end of its duration,
/// with a mid check counted for each MidCheckTime held. A note not finished when its window passes is missed.
/// </summary>
public class OsuMatchElement : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private EOsuOperator m_ElemOpType;
    [SerializeField]
    private OsuElemCircle m_BasicCircle;

    private const float MidCheckTime = 0.25f;

    private NoviceTeachOsu m_OsuControl;
    private OsuMatchOperator m_OsuOperator;
    // 进行中(非静态展示)
    protected bool m_bOpen = false;
    // 洋流时间零点
    private float m_fOpenTime = 0f;
    private bool m_bPressed = false;
    private float m_fPressTime = 0f;
    private EMatchBeatRank m_BeatRank = EMatchBeatRank.MATCHBEATRANK_MISS;

    public EOsuOperator ElemOpType { get { return m_ElemOpType; } }
    public OsuElemCircle BasicCircle { get { return m_BasicCircle; } }

    // 洋流时间: 按时按下为CircleTime
    private float ElemTime { get { return Time.time - m_fOpenTime; } }

    private bool IsHeld { get { return m_ElemOpType == EOsuOperator.LongPress || m_ElemOpType == EOsuOperator.LineSlide; } }

    public void RegisterOsuControl(NoviceTeachOsu control)
    {
        m_OsuControl = control;
    }

    public virtual void ReinitOsuElement(OsuMatchOperator osuOperator)
    {
        m_OsuOperator = osuOperator;
        m_bOpen = false;
        m_bPressed = false;
        m_BeatRank = EMatchBeatRank.MATCHBEATRANK_MISS;
    }

    /// <summary>
    /// Opens the note fOffTime seconds into its time.
    /// </summary>
    public void OpenOsuElememt(float fOffTime)
    {
        m_fOpenTime = Time.time - fOffTime;
        m_bOpen = true;
        gameObject.SetActive(true);
        m_BasicCircle.EnableCircle(OsuMatchOperator.CircleTime, fOffTime, OsuMatchOperator.BadTime, 1);
    }

    /// <summary>
    /// Shows the note still at fTime, its circle stopped, for the tutorial's showing of a note.
    /// </summary>
    public void ResetOsuElement(float fTime)
    {
        m_fOpenTime = Time.time - fTime;
        m_bOpen = false;
        m_BasicCircle.enabled = false;
        m_BasicCircle.transform.localScale = new Vector3(OsuElemCircle.StartScale, OsuElemCircle.StartScale, OsuElemCircle.StartScale);
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (m_bOpen && !m_bPressed)
            PressBeat();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (m_bOpen && m_bPressed && IsHeld)
        {
            float fTime = ElemTime;
            EMatchBeatRank eEndRank = JudgeRank(fTime - OsuMatchOperator.CircleTime - m_OsuOperator.Duration);
            ShowBeatRank(eEndRank);
            FinishBeat(m_BeatRank, eEndRank, MidCount(fTime));
        }
    }

    protected void PressBeat()
    {
        m_bPressed = true;
        m_fPressTime = ElemTime;
        m_BeatRank = JudgeRank(m_fPressTime - OsuMatchOperator.CircleTime);
        m_BasicCircle.gameObject.SetActive(false);
        ShowBeatRank(m_BeatRank);
        if (!IsHeld)
            FinishBeat(m_BeatRank, m_BeatRank, 0);
    }

    void Update()
    {
        if (!m_bOpen)
            return;

        float fTime = ElemTime;
        float fEndTime = OsuMatchOperator.CircleTime + OsuMatchOperator.BadTime + (m_bPressed ? m_OsuOperator.Duration : 0f);
        if (fTime > fEndTime)
        {
            ShowBeatRank(EMatchBeatRank.MATCHBEATRANK_MISS);
            if (m_bPressed)
                FinishBeat(m_BeatRank, EMatchBeatRank.MATCHBEATRANK_MISS, MidCount(fTime));
            else
                FinishBeat(EMatchBeatRank.MATCHBEATRANK_MISS, EMatchBeatRank.MATCHBEATRANK_MISS, 0);
        }
    }

    private static EMatchBeatRank JudgeRank(float fOffTime)
    {
        float fRate = Mathf.Abs(fOffTime) / OsuMatchOperator.BadTime;
        if (fRate > 1f)
            return EMatchBeatRank.MATCHBEATRANK_MISS;
        if (fRate > 0.75f)
            return EMatchBeatRank.MATCHBEATRANK_BAD;
        if (fRate > 0.5f)
            return EMatchBeatRank.MATCHBEATRANK_GOOD;
        if (fRate > 0.25f)
            return EMatchBeatRank.MATCHBEATRANK_GREAT;
        return EMatchBeatRank.MATCHBEATRANK_PERFECT;
    }

    // 按住期间经过的中途检查点
    private int MidCount(float fReleaseTime)
    {
        int nCount = 0;
        float fEndTime = OsuMatchOperator.CircleTime + m_OsuOperator.Duration;
        for (float fCheck = OsuMatchOperator.CircleTime + MidCheckTime; fCheck < fEndTime; fCheck += MidCheckTime)
        {
            if (fCheck >= m_fPressTime && fCheck <= fReleaseTime)
                nCount++;
        }
        return nCount;
    }

    private void ShowBeatRank(EMatchBeatRank eBeatRank)
    {
        m_OsuControl.OsuBeatSound(eBeatRank);
        OsuRankElem rankElem = m_OsuControl.CreateOsuRank(eBeatRank);
        if (rankElem != null)
        {
            rankElem.transform.position = transform.position;
            rankElem.gameObject.SetActive(true);
        }
    }

    private void FinishBeat(EMatchBeatRank eBeatRank, EMatchBeatRank eEndRank, int nMidCount)
    {
        m_bOpen = false;
        gameObject.SetActive(false);
        m_OsuControl.OsuBeatFinish(m_ElemOpType, eBeatRank, eEndRank, nMidCount);
        m_OsuControl.RecycleOsuElement(this);
    }
}
