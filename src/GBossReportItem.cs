/*
 * Builds the guild boss report panel, which has a feed of timestamped battle reports for one stage
 * and a damage ranking of its players. GBossReportView listens for three server events while
 * enabled. When the open-report response arrives, it stores that response and rebuilds both lists
 * from pools of instantiated prefab items. Later report notifications for the same stage are added
 * to the feed using inactive pooled items. GBossReportItem formats one report through localized
 * tip templates and sizes itself a frame later. GBossReportRankItem shows one player's rank,
 * portrait and damage figures.
 */
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region ReportItem

public class GBossReportItem : MonoBehaviour
{
    [SerializeField] Text m_ReportText;
    [SerializeField] LayoutElement m_LayoutElement;

    /// <summary>
    /// Handle of the pending layout coroutine. It runs on GameMain.maingame rather than on this
    /// item, so deactivating the item does not stop it, and ShowView has to stop it itself.
    /// </summary>
    Coroutine m_Coroutine;

    /// <summary>
    /// Callers must give every item the same width (396) so that the measured text heights match
    /// the container.
    /// </summary>
    public void ShowView(BossReport bossReport, float width)
    {
        m_ReportText.text = GetReportStr(bossReport);
        m_ReportText.rectTransform.sizeDelta = new Vector2(width, m_ReportText.rectTransform.sizeDelta.y);
        gameObject.SetActive(true);
        // A previous layout pass that has not finished is cancelled, so an older call cannot
        // overwrite the size after a newer one.
        if (m_Coroutine != null)
        {
            GameMain.maingame.StopCoroutine(m_Coroutine);
            m_Coroutine = null;
        }
        m_Coroutine = GameMain.maingame.StartCoroutine(LateShowView(width));
    }

    public void HideView()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Waits one frame so that Text.preferredHeight reflects the new string at the new width. The
    /// LayoutElement then reserves exactly that height in the parent layout.
    /// </summary>
    IEnumerator LateShowView(float width)
    {
        yield return null;
        m_LayoutElement.preferredWidth = width;
        m_LayoutElement.preferredHeight = m_ReportText.preferredHeight;
    }

    /// <summary>
    /// Each report type picks its own tip template and argument order. For example, KillBoss passes
    /// time, boss name, stage text and then role name, while FirstFight puts the role name second.
    /// Unknown types produce an empty string rather than an error.
    /// </summary>
    string GetReportStr(BossReport bossReport)
    {
        switch (bossReport.type)
        {
            // Only Damage reports include the difficulty fragment and music name, joined by two
            // spaces. The timestamp is always formatted in 24-hour HH:mm:ss.
            case ReportType.Damage: return SystemTips.GetTipsContent("GuildBoss_ReportDamage", bossReport.dt.ToString("HH:mm:ss"), bossReport.RoleName, GetGuildBossDifficultPart(bossReport.Difficult, (int)bossReport.Difficult) + "  " + bossReport.MusicName, GuildBossLogic.Instance.BossConf.Name, GetBossDifficultStr(bossReport.StageIndex), bossReport.DamageVaule.ToString());
            case ReportType.FirstFight: return SystemTips.GetTipsContent("GuildBoss_ReportFirstFight", bossReport.dt.ToString("HH:mm:ss"), bossReport.RoleName, GuildBossLogic.Instance.BossConf.Name, GetBossDifficultStr(bossReport.StageIndex));
            case ReportType.KillBoss: return SystemTips.GetTipsContent("GuildBoss_ReportKillBoss", bossReport.dt.ToString("HH:mm:ss"), GuildBossLogic.Instance.BossConf.Name, GetBossDifficultStr(bossReport.StageIndex), bossReport.RoleName);
            case ReportType.OpenNewStage: return SystemTips.GetTipsContent("GuildBoss_ReportOpenNewStage", bossReport.dt.ToString("HH:mm:ss"), GuildBossLogic.Instance.BossConf.Name, GetBossDifficultStr(bossReport.StageIndex));
            case ReportType.PassAllStage: return SystemTips.GetTipsContent("GuildBoss_ReportPassAllStage", bossReport.dt.ToString("HH:mm:ss"), GuildBossLogic.Instance.BossConf.Name);
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Returns null, not empty, when the difficulty is unmatched or star is 0. That null is then
    /// concatenated into the Damage text as nothing.
    /// </summary>
    string GetGuildBossDifficultPart(EDifficulty difficulty, int star)
    {
        string diffStr = null;
        switch(difficulty)
        {
            case EDifficulty.Easy: diffStr = SystemTips.GetTipsContent("All_Easy"); break;
            case EDifficulty.Normal: diffStr = SystemTips.GetTipsContent("All_Normal"); break;
            case EDifficulty.Hard: diffStr = SystemTips.GetTipsContent("All_Hard"); break;
        }
        if (diffStr != null && star != 0)
            return SystemTips.GetTipsContent("GuildBoss_PartReportInfo", diffStr, star.ToString());
        return null;
    }

    /// <summary>
    /// Public and static so that GBossReportView can reuse it when composing the chat message.
    /// Stages 1 to 5 each have their own tip key, and any other index yields an empty string.
    /// </summary>
    public static string GetBossDifficultStr(int stageIndex)
    {
        switch (stageIndex)
        {
            case 1: return SystemTips.GetTipsContent("Gboss_ReportItem_01");
            case 2: return SystemTips.GetTipsContent("Gboss_ReportItem_02");
            case 3: return SystemTips.GetTipsContent("Gboss_ReportItem_03");
            case 4: return SystemTips.GetTipsContent("Gboss_ReportItem_04");
            case 5: return SystemTips.GetTipsContent("Gboss_ReportItem_05");
            default: return string.Empty;
        }
    }
}

#endregion

#region ReportRankItem

public class GBossReportRankItem : MonoBehaviour
{
    [SerializeField] GameObject m_ImgRankTxtGo;
    [SerializeField] Image[] m_ImgTxtRank;

    [SerializeField] Image m_ImgRank;

    [SerializeField] Sprite[] m_SprNums;
    [SerializeField] Sprite[] m_SprRanks;

    [SerializeField] FaceItem m_FaceItem;
    [SerializeField] Text m_ScoutLevelText;
    [SerializeField] Text m_FightCountText;
    [SerializeField] Text m_TotalDamageText;
    [SerializeField] Text m_DamageRateText;
    [SerializeField] Image m_SexImg;

    /// <summary>
    /// Kept from the last ShowView so that a later head click can open the operate panel for the
    /// right player.
    /// </summary>
    ulong m_RoleId;

    /// <summary>
    /// idx is the 0-based position in the ranking list, so idx 0 is first place.
    /// </summary>
    public void ShowView(Damager damager, int idx)
    {
        m_RoleId = damager.RoleId;
        SetRankImage(idx);
        // Releases the portrait of the previous occupant before loading the new one, because rank
        // items are reused for different players.
        m_FaceItem.RelaseImage();
        m_FaceItem.InitImageItem(damager.RoleId, damager.sex);
        m_SexImg.sprite = CommonUI.Instance.GetSexSmallSprite(damager.sex);
        m_SexImg.SetNativeSize();
        m_ScoutLevelText.text = damager.ScountLevel.ToString();
        m_FightCountText.text = damager.FightTimes.ToString();
        m_TotalDamageText.text = damager.DamageValue.ToString();
        // Truncates to two decimals instead of rounding: 12.3456 becomes 1234 and then 12.34. The
        // value is shown with a percent sign and is not multiplied by 100.
        m_DamageRateText.text = ((int)(damager.DamageRate * 100.0f) / 100.0f).ToString() + "%";
        gameObject.SetActive(true);
    }

    public void HideView()
    {
        m_FaceItem.RelaseImage();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clicking your own portrait does nothing, and only other players get the operate panel.
    /// </summary>
    public void OnClickHead()
    {
        if(m_RoleId != GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId)
        {
            CommonUI.Instance.OperatePanel.InitView(EOperateFromType.None, null, m_RoleId);
        }
    }

    /// <summary>
    /// The top three ranks (0, 1, 2) use dedicated medal sprites. The rest are drawn as two digit
    /// images of rankId + 1.
    /// </summary>
    void SetRankImage(int rankId)
    {
        if (rankId < 3)
        {
            m_ImgRankTxtGo.SetActive(false);
            m_ImgRank.sprite = GetRankSprite(rankId);
            m_ImgRank.gameObject.SetActive(true);
            m_ImgRank.SetNativeSize();
        }
        else
        {
            m_ImgRankTxtGo.SetActive(true);
            // For idx 11 the shown rank is 12, so this is 12 / 10 % 10 = 1 and goes in
            // m_ImgTxtRank[0]. For idx 3 the rank is 4, this is 0, and that image is hidden to
            // avoid a leading zero.
            int low = (rankId + 1) / 10 % 10;
            m_ImgTxtRank[0].gameObject.SetActive(low != 0);
            m_ImgTxtRank[0].sprite = GetRankNumSpr(low);
            // The units digit always goes in m_ImgTxtRank[1]. For rank 12 this gives 2.
            int high = (rankId + 1) % 10;
            m_ImgTxtRank[1].sprite = GetRankNumSpr(high);
            m_ImgRank.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only the upper bound is checked, and out-of-range values log an error and return null.
    /// </summary>
    Sprite GetRankNumSpr(int index)
    {
        if (index < 10)
        {
            return m_SprNums[index];
        }
        Debug.LogError("index is not available: " + index);
        return null;
    }

    Sprite GetRankSprite(int index)
    {
        if (index < 3)
        {
            return m_SprRanks[index];
        }
        Debug.LogError("index is not available: " + index);
        return null;
    }
}

#endregion

#region ReportView

public class GBossReportView : MonoBehaviour
{

    [SerializeField] GBossMapStageItem m_BossInfo;
    [SerializeField] GBossReportItem m_ReportItemPrefab;
    [SerializeField] GBossReportRankItem m_ReportRankItemPrefab;

    [SerializeField] RectTransform m_ReportItemContainer;
    [SerializeField] RectTransform m_ReportRankItemContainer;

    [SerializeField] Text m_DamageText;
    [SerializeField] Text m_DamageRateText;
    [SerializeField] Text m_DamageRankText;

    [SerializeField] Toggle[] m_Toggles;

    [SerializeField] Button m_SendReportBtn;

    /// <summary>
    /// Must be set through RegisterParent before ShowView or RefreshBossInfo, because both query it
    /// for stage state.
    /// </summary>
    GuildBossControl m_Parent;
    /// <summary>
    /// Latest open-report response. The stage index, own damage and rank it holds are used by later
    /// notifications and by the send-report button.
    /// </summary>
    GuildBossOpenReportUiRsp m_GuildBossOpenReportUiRsp;

    /// <summary>
    /// Pool of feed items. Items are never destroyed; surplus ones are only deactivated and reused
    /// later.
    /// </summary>
    List<GameObject> m_ReportItems = new List<GameObject>();
    List<GameObject> m_ReportRankItems = new List<GameObject>();

    /// <summary>
    /// Cooldown flag for sharing the report to chat. It is cleared after a send and set again by
    /// RecoverySendReport 10 seconds later.
    /// </summary>
    bool m_bSendReportReady = true;

    /// <summary>
    /// Listeners exist only while the panel is enabled, so events that arrive while it is hidden
    /// are ignored.
    /// </summary>
    void OnEnable()
    {
        EventManager.AddL2UEventListener<GuildBossOpenReportUiRsp>("L2U_GuildBoss_PlayerOpenReportUiRsp", OnHandleGuildBossPlayerOpenReportUiRsp);
        EventManager.AddL2UEventListener<GuildBossReportNtf>("L2U_GuildBoss_ReportNtf", OnHandleGuildBossReportNtf);
        EventManager.AddL2UEventListener<GuildBossPhaseNtf>("L2U_GuildBoss_PhaseNtf", OnHandleGuildBossPhaseNtf);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener<GuildBossOpenReportUiRsp>("L2U_GuildBoss_PlayerOpenReportUiRsp", OnHandleGuildBossPlayerOpenReportUiRsp);
        EventManager.RemoveL2UEventListener<GuildBossReportNtf>("L2U_GuildBoss_ReportNtf", OnHandleGuildBossReportNtf);
        EventManager.RemoveL2UEventListener<GuildBossPhaseNtf>("L2U_GuildBoss_PhaseNtf", OnHandleGuildBossPhaseNtf);
    }


    void OnHandleGuildBossPhaseNtf(GuildBossPhaseNtf ntf)
    {
        m_SendReportBtn.interactable = ntf.Phase == GuildBossPhase.Start || ntf.Phase == GuildBossPhase.Idle;
    }

    /// <summary>
    /// Relies on an open-report response having been stored already. Notifications for other stages
    /// are dropped so that the feed shows only the selected tab.
    /// </summary>
    void OnHandleGuildBossReportNtf(GuildBossReportNtf ntf)
    {
        if(ntf.StageIndex == m_GuildBossOpenReportUiRsp.StageIndex)
        {
            if(ntf.report != null)
                CheckCreateExtraReportItem(ntf.report);
        }
    }

    /// <summary>
    /// The feed is taken from GuildBossLogic's per-stage reports, not from the response. The
    /// ranking and own figures come from the response itself.
    /// </summary>
    void OnHandleGuildBossPlayerOpenReportUiRsp(GuildBossOpenReportUiRsp rsp)
    {
        m_GuildBossOpenReportUiRsp = rsp;
        RefreshBossInfo();
        CheckCreateReportItem(GuildBossLogic.Instance.GetReportsByStageId(rsp.StageIndex));
        CheckCreateReportRankItem(rsp.rank);
        m_DamageText.text = rsp.MyTotalDamgeValue.ToString();
        m_DamageRateText.text = ((int)(rsp.MyTotalDamgeRate * 100.0f) / 100.0f).ToString() + "%";
        // A negative MyRank means the player is not ranked, and a localized tip is shown instead
        // of a number.
        m_DamageRankText.text = rsp.MyRank >= 0 ? rsp.MyRank.ToString() : SystemTips.GetTipsContent("Gboss_ReportView_01");

        m_SendReportBtn.interactable = GuildBossLogic.Instance.State == GuildBossPhase.Start || GuildBossLogic.Instance.State == GuildBossPhase.Idle;
    }

    public void RegisterParent(GuildBossControl parent)
    {
        m_Parent = parent;
    }

    public void RefreshBossInfo()
    {
        m_BossInfo.ShowView(m_GuildBossOpenReportUiRsp.StageIndex, m_Parent.GetLeftBloodPerByStageId(m_GuildBossOpenReportUiRsp.StageIndex), m_Parent.GetFightingStageId());
    }

    /// <summary>
    /// Selects the tab of the stage currently being fought, clamped to the toggle range. With 5
    /// toggles, stage 0 selects the first and stage 7 selects the last. The contents are filled in
    /// once the response handler runs.
    /// </summary>
    public void ShowView()
    {
        for (int i = 0; i < m_Toggles.Length; i++)
        {
            m_Toggles[i].isOn = false;
        }
        m_Toggles[Mathf.Clamp(m_Parent.GetFightingStageId(), 1, m_Toggles.Length) - 1].isOn = true;
        gameObject.SetActive(true);
    }

    public void HideView()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Toggle groups also report the toggle being turned off, so only the newly selected one sends
    /// a request.
    /// </summary>
    public void OnToggleChange(Toggle toggle)
    {
        if(toggle.isOn)
        {
            // The wait indicator is keyed to the matching response ID and is started before
            // sending.
            NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_OPEN_REPORT_UI_RSP);
            GuildBossOpenReportUiReq req = new GuildBossOpenReportUiReq();
            // If the toggle is not in the array, IndexOf gives -1 and the request asks for stage
            // 0.
            req.StageIndex = new List<Toggle>(m_Toggles).IndexOf(toggle) + 1; // stage start from 1
            ClientNet.SendMessage(req);
        }
    }

    public void OnClickSendReportBtn()
    {
        // The Yes callback reads m_GuildBossOpenReportUiRsp when it is clicked, not when the
        // dialog opens. It therefore shares whichever stage was loaded last.
        CommonUI.Instance.TipsBox.ShowYesNoTipsBox(new TipsBoxContent(SystemTips.GetTipsContent("GuildBoss_ReportDesc", GuildBossLogic.Instance.BossConf.Name, GBossReportItem.GetBossDifficultStr(m_GuildBossOpenReportUiRsp.StageIndex)), string.Empty, null), () => 
        {
            if (m_bSendReportReady)
            {
                ChatLogic.Instance.SendPlayerChatReq(EChatChannel.DanceGroup, false, 0, SystemTips.GetTipsContent("GuildBoss_DanceGroupReportDesc",
                    GamePlayer.MainPlayer.PlayerAttr.AttrData.Name, GuildBossLogic.Instance.BossConf.Name, GBossReportItem.GetBossDifficultStr(m_GuildBossOpenReportUiRsp.StageIndex),
                    m_GuildBossOpenReportUiRsp.MyTotalDamgeValue.ToString(), ((int)(m_GuildBossOpenReportUiRsp.MyTotalDamgeRate * 100.0f) / 100.0f).ToString() + "%",
                    m_GuildBossOpenReportUiRsp.MyRank >= 0 ? m_GuildBossOpenReportUiRsp.MyRank.ToString() : "无"), string.Empty, 0);
                m_bSendReportReady = false;
                // Invoke is called by method name, so renaming RecoverySendReport breaks the
                // cooldown without any compile error.
                Invoke("RecoverySendReport", 10.0f);
            }
            else
            {
                CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Gboss_ReportView_02"), false);
            }
        }, null, false);
    }

    public void OnClickCloseBtn()
    {
        HideView();
    }

    /// <summary>
    /// Appends reports to the feed without touching the items already shown. Only inactive pool
    /// items are candidates. For example, with 2 inactive items and 3 reports, both are reused and
    /// 1 new item is instantiated.
    /// </summary>
    void CheckCreateExtraReportItem(List<BossReport> bossReports)
    {
        List<GameObject> unActiveItems = new List<GameObject>();
        for (int i = 0; i < m_ReportItems.Count; i++)
        {
            if (!m_ReportItems[i].activeSelf)
                unActiveItems.Add(m_ReportItems[i]);
        }
        // When there are more idle items than reports, the front of this local list is dropped, so
        // the last N idle items are used. Surplus items stay inactive in m_ReportItems.
        if (unActiveItems.Count > bossReports.Count) // remove unused items
        {
            unActiveItems.RemoveRange(0, unActiveItems.Count - bossReports.Count);
        }
        else
        {
            int activeReportItemLen = unActiveItems.Count;
            for (int i = 0; i < bossReports.Count; i++)
            {
                if (i < activeReportItemLen)
                {
                    unActiveItems[i].SetActive(true);
                }
                else
                {
                    var reportItemGo = Instantiate(m_ReportItemPrefab.gameObject);
                    m_ReportItems.Add(reportItemGo);
                    unActiveItems.Add(reportItemGo);
                }
            }
        }

        for (int i = 0; i < bossReports.Count; i++)
        {
            Transform reportItemTrans = unActiveItems[i].transform;
            reportItemTrans.SetParent(m_ReportItemContainer);
            GlobalFunc.InitialTransform(reportItemTrans);
            // Each item is moved to the top in turn, so the newest reports appear above the
            // existing ones and the last report in the batch ends up first.
            reportItemTrans.SetAsFirstSibling();
            unActiveItems[i].GetComponent<GBossReportItem>().ShowView(bossReports[i], 396);
        }
    }

    /// <summary>
    /// Rebuilds the whole feed by reusing pool items by index. For 2 reports and 5 pooled items,
    /// items 2 to 4 are hidden. For 5 reports and 2 items, 3 more are instantiated.
    /// </summary>
    void CheckCreateReportItem(List<BossReport> bossReports)
    {
        if (m_ReportItems.Count > bossReports.Count) // Hide Extra Report Item
        {
            for (int i = bossReports.Count; i < m_ReportItems.Count; i++)
                m_ReportItems[i].SetActive(false);
        }
        else
        {
            int activeReportItemLen = m_ReportItems.Count;
            for (int i = 0; i < bossReports.Count; i++)
            {
                if (i < activeReportItemLen)
                {
                    m_ReportItems[i].SetActive(true);
                }
                else
                {
                    var reportItemGo = Instantiate(m_ReportItemPrefab.gameObject);
                    m_ReportItems.Add(reportItemGo);
                }
            }
        }

        // Moving each item to first sibling in order reverses the list. Reports [a, b, c] display
        // as c, b, a.
        for (int i = 0; i < bossReports.Count; i++)
        {
            Transform reportItemTrans = m_ReportItems[i].transform;
            reportItemTrans.SetParent(m_ReportItemContainer);
            GlobalFunc.InitialTransform(reportItemTrans);
            reportItemTrans.SetAsFirstSibling();
            m_ReportItems[i].GetComponent<GBossReportItem>().ShowView(bossReports[i], 396);
        }
    }

    /// <summary>
    /// Uses the same pooling rule as the feed, but keeps list order and passes the list index as
    /// the 0-based rank.
    /// </summary>
    void CheckCreateReportRankItem(List<Damager> damagers)
    {
        if (m_ReportRankItems.Count > damagers.Count) // Hide Extra Report Rank Item
        {
            for (int i = damagers.Count; i < m_ReportRankItems.Count; i++)
                m_ReportRankItems[i].SetActive(false);
        }
        else
        {
            int activeReportItemLen = m_ReportRankItems.Count;
            for (int i = 0; i < damagers.Count; i++)
            {
                if (i < activeReportItemLen)
                {
                    m_ReportRankItems[i].SetActive(true);
                }
                else
                {
                    m_ReportRankItems.Add(Instantiate(m_ReportRankItemPrefab.gameObject));
                }
            }
        }

        for (int i = 0; i < damagers.Count; i++)
        {
            m_ReportRankItems[i].GetComponent<GBossReportRankItem>().ShowView(damagers[i], i);
            Transform reportItemTrans = m_ReportRankItems[i].transform;
            reportItemTrans.SetParent(m_ReportRankItemContainer);
            GlobalFunc.InitialTransform(reportItemTrans);
        }
    }

    void RecoverySendReport()
    {
        m_bSendReportReady = true;
    }
}


#endregion
