using UnityEngine;

/// <summary>
/// A shared control that a window attaches under one of its own transforms and frees when it hides.
/// </summary>
public class AttachedCommonUI : MonoBehaviour, IStaticAttachedCommonUI
{
    private Transform m_Home;

    protected virtual void Awake()
    {
        m_Home = transform.parent;
    }

    public void AttachTo(Transform parentTran, bool top = false)
    {
        transform.SetParent(parentTran);
        if (top)
        {
            transform.SetAsLastSibling();
        }
    }

    public virtual void ShowUI(Transform parentTran = null, object uiData = null, bool top = false)
    {
        if (parentTran != null)
        {
            AttachTo(parentTran, top);
        }
        gameObject.SetActive(true);
    }

    public void HideUI()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the control and takes it back under CommonUI.
    /// </summary>
    public void Free()
    {
        HideUI();
        transform.SetParent(m_Home);
    }
}
