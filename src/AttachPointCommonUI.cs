using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A shared panel that sits under the latest transform a window registered for it.
/// </summary>
public class AttachPointCommonUI : MonoBehaviour
{
    private readonly List<Transform> m_AttachPoints = new List<Transform>();
    private Transform m_Home;

    protected void Awake()
    {
        m_Home = transform.parent;
    }

    public void RegisterAttach(Transform attachPoint)
    {
        m_AttachPoints.Add(attachPoint);
        transform.SetParent(attachPoint);
    }

    public void UnRegisterAttach(Transform attachPoint)
    {
        m_AttachPoints.Remove(attachPoint);
        transform.SetParent(m_AttachPoints.Count > 0 ? m_AttachPoints[m_AttachPoints.Count - 1] : m_Home);
    }
}
