using UnityEngine;

/// <summary>
/// The shared message box: an OK box or a Yes/No box that calls back on its buttons.
/// </summary>
public class TipsBoxControl : MonoBehaviour
{
    public delegate void CallBKNoData();

    private CallBKNoData m_OnOK;
    private CallBKNoData m_OnYes;
    private CallBKNoData m_OnNo;

    /// <summary>
    /// The text the box shows now.
    /// </summary>
    public TipsBoxContent Content { get; private set; }

    public void ShowOKTipsBox(TipsBoxContent content, CallBKNoData onOK, bool top = false)
    {
        Show(content, onOK, null, null, top);
    }

    public void ShowYesNoTipsBox(TipsBoxContent content, CallBKNoData onYes, CallBKNoData onNo = null, bool top = false)
    {
        Show(content, null, onYes, onNo, top);
    }

    public void OnClickOK()
    {
        Close(m_OnOK);
    }

    public void OnClickYes()
    {
        Close(m_OnYes);
    }

    public void OnClickNo()
    {
        Close(m_OnNo);
    }

    private void Show(TipsBoxContent content, CallBKNoData onOK, CallBKNoData onYes, CallBKNoData onNo, bool top)
    {
        Content = content;
        m_OnOK = onOK;
        m_OnYes = onYes;
        m_OnNo = onNo;
        if (top)
        {
            transform.SetAsLastSibling();
        }
        gameObject.SetActive(true);
    }

    private void Close(CallBKNoData callback)
    {
        gameObject.SetActive(false);
        if (callback != null)
        {
            callback();
        }
    }
}
