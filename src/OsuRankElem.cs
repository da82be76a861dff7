using UnityEngine;

/// <summary>
/// The rank a judged note shows where it was: shown for ShowTime, then handed back to its pool.
/// </summary>
public class OsuRankElem : MonoBehaviour
{
    [SerializeField]
    private EMatchBeatRank m_OsuRankType;

    private const float ShowTime = 0.5f;

    private NoviceTeachOsu m_OsuControl;
    private float m_fHideTime = 0f;

    public EMatchBeatRank OsuRankType { get { return m_OsuRankType; } }

    public void RegisterOsuControl(NoviceTeachOsu control)
    {
        m_OsuControl = control;
    }

    void OnEnable()
    {
        m_fHideTime = Time.time + ShowTime;
    }

    void Update()
    {
        if (Time.time >= m_fHideTime)
        {
            gameObject.SetActive(false);
            m_OsuControl.RecyleOsuRank(this);
        }
    }
}
