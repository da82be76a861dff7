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
        tween.Begin(easeType, loopType, fDuration, finishCB);
    }

    public static void Deactive(GameObject go)
    {
        StopTween<TweenPosition>(go);
    }

    protected override void ApplyTween(TweenEaseFunc easeFunc, float fPercent)
    {
        transform.localPosition = new Vector3(easeFunc(m_From.x, m_To.x, fPercent), easeFunc(m_From.y, m_To.y, fPercent), easeFunc(m_From.z, m_To.z, fPercent));
    }
}
