/*
 * Drives a guild boss menu button whose caption and visibility follow the boss phase. Assigning
 * GuildBossState sets the caption for None, SelectBoss, Scount, Start and Idle, and hides the
 * button in any other phase. For Start and Idle the top button also shows the time left until that
 * phase ends. The countdown is computed only when the state is assigned, so the text changes only
 * on the next assignment. OnClick either explains why the event can't be entered or broadcasts a
 * request to open the guild boss UI.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using StaticData;

public class GuildBossMenuButton : MonoBehaviour
{
    [SerializeField]
    private Text m_Text;
    [SerializeField]
    private bool m_IsTopBtn;

    private Protocols.GuildBossPhase m_GuildBossState;
    private static TipsBoxControl.CallBKNoData nw;

    public GuildBossPhase GuildBossState
    {
        get
        {
            return m_GuildBossState;
        }
        set
        {
            switch (value)
            {
                case GuildBossPhase.None:
                    m_Text.text = SystemTips.GetTipsContent("Gboss_MenuButton_01");
                    SetViewVisible(true);
                    break;
                case GuildBossPhase.SelectBoss:
                    m_Text.text = SystemTips.GetTipsContent("Gboss_MenuButton_02");
                    SetViewVisible(true);
                    break;
                case GuildBossPhase.Scount:
                    m_Text.text = SystemTips.GetTipsContent("Gboss_MenuButton_03");
                    SetViewVisible(true);
                    break;
                case Protocols.GuildBossPhase.Start:
                    if (m_IsTopBtn)
                    {
                        // Seconds from server time to StartEndTime, truncated and clamped at 0, so
                        // a past end time reads 00:00:00.
                        m_Text.text = SystemTips.GetTipsContent("Gboss_MenuButton_04") +
                            FormatTime(Mathf.Max((int)(GuildBossLogic.Instance.GuildBossPhaseNtf.StartEndTime - ServerTime.Instance.CurServerTime).TotalSeconds, 0));
                    }
                    else
                    {
                        m_Text.text = SystemTips.GetTipsContent("Gboss_MenuButton_04");
                    }
                    SetViewVisible(true); 
                    break;
                case Protocols.GuildBossPhase.Idle:
                    if (m_IsTopBtn)
                    {
                        m_Text.text = SystemTips.GetTipsContent("Gboss_MenuButton_05") 
                            + FormatTime(Mathf.Max((int)(GuildBossLogic.Instance.GuildBossPhaseNtf.IdleEndTime - ServerTime.Instance.CurServerTime).TotalSeconds, 0));
                    }
                    else
                    {
                        m_Text.text = SystemTips.GetTipsContent("Gboss_MenuButton_05");
                    }

                    SetViewVisible(true);
                    break;
                default:
                    SetViewVisible(false);
                    break;
            }
            m_GuildBossState = value;
        }
    }

    public void OnClick()
    {
        // In the None phase, a player with no dance group gets a box whose OK opens the guild
        // lobby, while a member only gets a tip.
        if (m_GuildBossState == Protocols.GuildBossPhase.None)
        {
            if (!GamePlayer.MainPlayer.PlayerAttr.AttrData.HasDanceGroup())
            {
                CommonUI.Instance.TipsBox.ShowOKTipsBox(
                    new TipsBoxContent(SystemTips.GetTipsContent("GuildBattle_NoGuildTip"), string.Empty, null), () =>
                    {
                        UIManager.ShowUISync(EWndID.UI_GuildLobby, null, EWndID.UI_World);
                    });
            }
            else
            {
                CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("GuildBoss_MissThisWeekActivity"), false);
            }
        }
        else
        {
            EventManager.BroadcastU2UEvent("U2U_GuildBoss_OpenGBUI", MessengerMode.DONT_REQUIRE_LISTENER);
        }
    }

    private void SetViewVisible(bool flag)
    {
        this.gameObject.SetActive(flag);
    }

    /// <summary>
    /// Splits seconds into h:mm:ss with two-digit fields: 125 gives 00:02:05 and 3725 gives
    /// 01:02:05, and hours of 10 or more print all their digits.
    /// </summary>
    private string FormatTime(int time)
    {
        int h = 0;
        int m = 0;
        int s;
        if (time >= 60)
        {
            s = time % 60;
            m = time / 60;
            if (m >= 60)
            {
                h = m / 60;
                m = m % 60;
            }
        }
        else
        {
            s = time;
        }
        return (h >= 10 ? h.ToString() : h.ToString("D2")) + ":" + m.ToString("D2") + ":" + s.ToString("D2");
    }
}
