using UnityEngine;

/// <summary>
/// A tween on its game object: runs from the value at its start to the target over a duration, eased by
/// EaseType, once (then calls its TweenFinishCB) or looping by LoopType.
/// </summary>
public abstract class TweenBase : MonoBehaviour
{
    private TweenEaseFunc m_EaseFunc;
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

    protected void Begin(EaseType easeType, LoopType loopType, float fDuration, TweenFinishCB finishCB)
    {
        m_EaseFunc = easeType == EaseType.Spring ? (TweenEaseFunc)Spring : Linear;
        m_LoopType = loopType;
        m_fDuration = fDuration;
        m_fElapse = 0f;
        m_FinishCB = finishCB;
        enabled = true;
    }

    /// <summary>
    /// Sets the tweened value at fPercent (0 to 1) of the way.
    /// </summary>
    protected abstract void ApplyTween(TweenEaseFunc easeFunc, float fPercent);

    void Update()
    {
        m_fElapse += Time.deltaTime;
        float fPercent = m_fElapse / m_fDuration;
        bool bFinish = false;
        switch (m_LoopType)
        {
            case LoopType.None:
                if (fPercent >= 1f)
                {
                    fPercent = 1f;
                    bFinish = true;
                }
                break;
            case LoopType.Loop:
                fPercent -= (int)fPercent;
                break;
            case LoopType.Pingpong:
                fPercent %= 2f;
                if (fPercent > 1f)
                    fPercent = 2f - fPercent;
                break;
        }

        ApplyTween(m_EaseFunc, fPercent);
        if (bFinish)
        {
            enabled = false;
            if (m_FinishCB != null)
                m_FinishCB();
        }
    }

    private static float Linear(float fFrom, float fTo, float fPercent)
    {
        return fFrom + (fTo - fFrom) * fPercent;
    }

    // Overshoots the target and settles back on it.
    private static float Spring(float fFrom, float fTo, float fPercent)
    {
        float fValue = (Mathf.Sin(fPercent * Mathf.PI * (0.2f + 2.5f * fPercent * fPercent * fPercent)) * Mathf.Pow(1f - fPercent, 2.2f) + fPercent)
            * (1f + 1.2f * (1f - fPercent));
        return fFrom + (fTo - fFrom) * fValue;
    }
}
