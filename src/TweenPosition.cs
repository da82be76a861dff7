using UnityEngine;

/// <summary>
/// Moves its game object's local position to a target, or by an offset when relative.
/// </summary>
public class TweenPosition : TweenBase
{
    private Vector3 m_From;
    private Vector3 m_To;

    public static void Tween(GameObject go, Vector3 to, bool bRelative, EaseType easeType, LoopType loopType, float fDuration, TweenFinishCB finishCB)
    {
        TweenPosition tween = GetTween<TweenPosition>(go);
        tween.m_From = go.transform.localPosition;
        tween.m_To = bRelative ? tween.m_From + to : to;
        tween.Begin(loopType, fDuration, finishCB);
    }

    public static void Deactive(GameObject go)
    {
        StopTween<TweenPosition>(go);
    }

    protected override void ApplyTween(float fPercent)
    {
        transform.localPosition = Vector3.Lerp(m_From, m_To, fPercent);
    }
}
