/*
 * Tween reuses the object's existing component or adds one, records the Graphic and its current
 * alpha, and hands timing to TweenBase, whose Update calls ApplyTween with the progress.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Graphic on its game object to an alpha.
/// </summary>
public class TweenAlpha : TweenBase
{
    private Graphic m_Graphic;
    private float m_fFrom;
    private float m_fTo;

    public static void Tween(GameObject go, float fToAlpha, EaseType easeType, LoopType loopType, float fDuration, TweenFinishCB finishCB)
    {
        TweenAlpha tween = GetTween<TweenAlpha>(go);
        tween.m_Graphic = go.GetComponent<Graphic>();
        // The start alpha is read at call time, so a fade restarted midway continues from the
        // current alpha.
        tween.m_fFrom = tween.m_Graphic.color.a;
        tween.m_fTo = fToAlpha;
        tween.Begin(loopType, fDuration, finishCB);
    }

    protected override void ApplyTween(float fPercent)
    {
        Color color = m_Graphic.color;
        color.a = Mathf.Lerp(m_fFrom, m_fTo, fPercent);
        m_Graphic.color = color;
    }
}
