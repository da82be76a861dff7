using Protocols;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friend window (UI_Friend), opened at one player.
/// </summary>
public class FriendControl : UIWindow
{
    [SerializeField]
    private Text m_NameTxt;

    protected override void ReadyToShow(object uiData)
    {
        RefreshUI(uiData as FriendInfo);
    }

    /// <summary>
    /// Turns the window to that player.
    /// </summary>
    public void RefreshUI(FriendInfo info)
    {
        m_NameTxt.text = info.name;
    }
}
