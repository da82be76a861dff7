using UnityEngine;

/// <summary>
/// A tween on its game object: runs linearly (the only EaseType the callers ask for) from the value at its start to
/// the target over a duration, once (then calls its TweenFinishCB) or again and again (LoopType.Loop).
/// </summary>
public abstract class TweenBase : MonoBehaviour
{
    private LoopType m_LoopType;
    private float m_fDuration;
    private float m_fElapse;
    private TweenFinishCB m_FinishCB;

    protected static T GetTween<T>(GameObject go) where T : TweenBase
    {
        T tween = go.GetComponent<T>();
        if (tween == null)
            tween = go.AddComponent<T>();
        return tween;
    }

    protected static void StopTween<T>(GameObject go) where T : TweenBase
    {
        T tween = go.GetComponent<T>();
        if (tween != null)
            tween.enabled = false;
    }

    protected void Begin(LoopType loopType, float fDuration, TweenFinishCB finishCB)
    {
        m_LoopType = loopType;
        m_fDuration = fDuration;
        m_fElapse = 0f;
        m_FinishCB = finishCB;
        enabled = true;
    }

    /// <summary>
    /// Sets the tweened value at fPercent (0 to 1) of the way.
    /// </summary>
    protected abstract void ApplyTween(float fPercent);

    void Update()
    {
        m_fElapse += Time.deltaTime;
        float fPercent = m_fElapse / m_fDuration;
        if (m_LoopType == LoopType.Loop)
        {
            ApplyTween(fPercent - (int)fPercent);
            return;
        }

        ApplyTween(Mathf.Min(fPercent, 1f));
        if (fPercent >= 1f)
        {
            enabled = false;
            if (m_FinishCB != null)
                m_FinishCB();
        }
    }
}
