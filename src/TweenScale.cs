/*
 * Tween reuses or adds the component, records the current local scale as the start, and lets
 * TweenBase's Update lerp toward the target each frame. Deactive only disables the component, so
 * the scale stays where it stopped.
 */
using UnityEngine;

/// <summary>
/// Scales its game object to a local scale.
/// </summary>
public class TweenScale : TweenBase
{
    private Vector3 m_From;
    private Vector3 m_To;

    public static void Tween(GameObject go, Vector3 to, EaseType easeType, LoopType loopType, float fDuration, TweenFinishCB finishCB)
    {
        TweenScale tween = GetTween<TweenScale>(go);
        tween.m_From = go.transform.localScale;
        tween.m_To = to;
        tween.Begin(loopType, fDuration, finishCB);
    }

    public static void Deactive(GameObject go)
    {
        StopTween<TweenScale>(go);
    }

    protected override void ApplyTween(float fPercent)
    {
        transform.localScale = Vector3.Lerp(m_From, m_To, fPercent);
    }
}
