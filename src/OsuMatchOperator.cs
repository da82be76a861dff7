/// <summary>
/// One note of an Osu stage: when it is sent out, its kind, and how long a held or dragged note lasts.
/// </summary>
public class OsuMatchOperator
{
    /// <summary>
    /// Seconds the approach circle takes to close on the note; the note is pressed on time when it closes.
    /// </summary>
    public const float CircleTime = 1f;
    /// <summary>
    /// Seconds either side of the on-time moment within which a press still counts (as Bad at the edge).
    /// </summary>
    public const float BadTime = 0.4f;

    private float m_fOperatorTime;
    private EOsuOperator m_OsuOpType;
    private float m_fDuration;

    public OsuMatchOperator(float fOperatorTime, EOsuOperator osuOpType, float fDuration)
    {
        m_fOperatorTime = fOperatorTime;
        m_OsuOpType = osuOpType;
        m_fDuration = fDuration;
    }

    public float OperatorTime { get { return m_fOperatorTime; } }
    public EOsuOperator OsuOpType { get { return m_OsuOpType; } }
    /// <summary>
    /// Seconds from the on-time press to the on-time release of a long press or line slide.
    /// </summary>
    public float Duration { get { return m_fDuration; } }
}
