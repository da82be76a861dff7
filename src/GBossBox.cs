/*
 * Switches between two child views in answer to guild boss events. While enabled, it listens for
 * the open-UI reply and the select reply, and shows the select view when a boss is known and the
 * unselect view otherwise. Awake first registers this box as the parent of both views. The
 * introduction panel is instantiated from a prefab only the first time it is asked for and then
 * reused, and HideView hides it only if it exists. GetLeftTime formats a countdown against the
 * server clock.
 */
using System;
using Protocols;
using UnityEngine;

/// <summary>
/// The boss selection box of the select and scout phases: the select view once a boss is chosen,
/// the unselect view before.
/// </summary>
public class GBossBox : MonoBehaviour
{
    [SerializeField]
    private GBossSelectView m_SelectView;
    [SerializeField]
    private GBossUnSelectView m_UnSelectView;
    [SerializeField]
    private GameObject m_SystemInfoPreb;

    private SystemIntro m_SystemIntro;

    private SystemIntro SystemIntro
    {
        get
        {
            if (m_SystemIntro == null)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_SystemInfoPreb);
                go.transform.SetParent(this.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                m_SystemIntro = go.GetComponent<SystemIntro>();
            }

            return m_SystemIntro;
        }
    }

    void Awake()
    {
        m_SelectView.RegisterParent(this);
        m_UnSelectView.RegisterParent(this);
    }

    /// <summary>
    /// Listeners are added on enable and removed on disable with the same method groups, so a
    /// disabled box ignores replies.
    /// </summary>
    void OnEnable()
    {
        EventManager.AddL2UEventListener<GuildBossSelectBossOpenUiRsp>("L2U_GuildBoss_SelectBossOpenUiRsp", OnHandleSelectBossOpenUiRsp);
        EventManager.AddL2UEventListener<GuildBossSelectBossRsp>("L2U_GuildBoss_SelectBossRsp", OnHandleSelectBossRsp);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener<GuildBossSelectBossOpenUiRsp>("L2U_GuildBoss_SelectBossOpenUiRsp", OnHandleSelectBossOpenUiRsp);
        EventManager.RemoveL2UEventListener<GuildBossSelectBossRsp>("L2U_GuildBoss_SelectBossRsp", OnHandleSelectBossRsp);
    }

    void OnHandleSelectBossOpenUiRsp(GuildBossSelectBossOpenUiRsp rsp)
    {
        // A null Boss means no boss has been chosen yet.
        if (rsp.Boss != null)
        {
            m_UnSelectView.HideView(false);
            m_SelectView.ShowView(rsp);
        }
        else
        {
            m_SelectView.HideView(false);
            m_UnSelectView.ShowView();
        }
    }

    void OnHandleSelectBossRsp(GuildBossSelectBossRsp rsp)
    {
        m_UnSelectView.HideView(false);
        m_SelectView.ShowView(rsp.Boss);
    }

    /// <summary>
    /// Closes the box: both views and the introduction.
    /// </summary>
    public void HideView()
    {
        m_SelectView.gameObject.SetActive(false);
        m_UnSelectView.gameObject.SetActive(false);
        if (m_SystemIntro != null)
        {
            m_SystemIntro.gameObject.SetActive(false);
        }
    }

    public void ShowSystemIntro(string text)
    {
        this.SystemIntro.ShowView(text);
    }

    /// <summary>
    /// "HH:MM:SS" left until endTime, 00:00:00 once past.
    /// </summary>
    public string GetLeftTime(DateTime endTime)
    {
        double totalSpan = (endTime - ServerTime.Instance.CurServerTime).TotalSeconds;
        int hour = 0;
        int minute = 0;
        int second = 0;
        if (totalSpan > 0)
        {
            // Trace: 3725.9 seconds truncates to 3725, giving hour 1, minute (3725 - 3600) / 60 =
            // 2 and second 5, shown as 01:02:05.
            hour = (int)totalSpan / 3600;
            minute = ((int)totalSpan - hour * 3600) / 60;
            second = (int)totalSpan - hour * 3600 - minute * 60;
        }
        // D2 pads to two digits but does not cap them, so 100 hours or more shows three hour
        // digits.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }
}
