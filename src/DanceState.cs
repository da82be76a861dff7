using UnityEngine;

/// <summary>
/// One move of a song's dance: its clip, where it starts in the song, how long it lasts and the fraction of
/// that length after which the dancer leaves it.
/// </summary>
public class DanceState
{
    private AnimationClip m_Clip;
    private float m_fPostion;
    private float m_fExitTime;

    public DanceState(AnimationClip clip, float fPostion, float fExitTime)
    {
        m_Clip = clip;
        m_fPostion = fPostion;
        m_fExitTime = fExitTime;
    }

    public AnimationClip Clip { get { return m_Clip; } }
    public float Postion { get { return m_fPostion; } }
    public float Length { get { return m_Clip.length; } }
    public float ExitTime { get { return m_fExitTime; } }
}
