using UnityEngine;

/// <summary>
/// Base of an activity's panel: the activity it shows, and its rows built once.
/// </summary>
public abstract class ActivityDetailBase : MonoBehaviour
{
    [SerializeField]
    protected int m_ActivityId;

    protected bool m_HasInitUI;

    public abstract void InitUI();
}
