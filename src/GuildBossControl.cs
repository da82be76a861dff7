/*
 * Runs the guild boss map window. It lays out one stage item per boss from the open-map response,
 * tracks each stage's remaining blood fraction, and opens child views for fighting, reports,
 * reward exchange and the intro. Each child view is created from its prefab on first use and then
 * kept under this window. While the window is enabled in the Start phase, it requests blood values
 * every 10 seconds; each response replaces the blood table and refreshes the stage items and any
 * open fight or report view. Buying extra fight times goes through a confirmation box and a
 * currency check.
 */
using UnityEngine;
using Protocols;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using StaticData;

public class GuildBossControl : UIWindow
{
#pragma warning disable 0649
    [SerializeField]
    private GBossFightView m_GBossFightViewPreb;
    [SerializeField]
    private GBossMapStageItem m_GBossMapStageItemPreb;
    [SerializeField]
    private Text m_LeftTimes;
    [SerializeField]
    private RectTransform[] m_Positions;
    [SerializeField]
    private Transform m_MenuBarAttachPoint;
    [SerializeField]
    private Transform m_ChatAttachPoint;
    [SerializeField]
    private GameObject m_SystemInfoPreb;
    [SerializeField]
    private Canvas m_CanvasMap;
    [SerializeField]
    private GuildBossMapExchangeView m_GuildBossMapExchangeViewPreb;
    [SerializeField]
    private GBossReportView m_GBossReportViewPrefab;
#pragma warning restore 0649

    private GBossFightView m_GBossFightView;
    private SystemIntro m_SystemIntro;
    private GuildBossMapExchangeView m_GuildBossMapExchangeView;
    private GBossReportView m_GBossReportView;

    /// <summary>
    /// Maps stage id to remaining blood fraction, where 0 marks a stage whose boss has no blood
    /// left. InitUI and each blood response replace the whole table.
    /// </summary>
    private Dictionary<int, float> m_LeftBloodPers = new Dictionary<int, float>();
    /// <summary>
    /// Holds only the stages that got a position in InitUI, so blood values for other stages update
    /// no item.
    /// </summary>
    private Dictionary<int, GBossMapStageItem> m_GBossMapStageItems = new Dictionary<int, GBossMapStageItem>();

    /// <summary>
    /// Creates the exchange view from its prefab on first access, parented to this window with
    /// position and size zeroed relative to its anchors; later reads return the same instance.
    /// </summary>
    private GuildBossMapExchangeView GuildBossMapExchangeView
    {
        get
        {
            if (m_GuildBossMapExchangeView == null)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_GuildBossMapExchangeViewPreb.gameObject);
                go.transform.SetParent(this.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;    

                RectTransform rt = go.GetComponent<RectTransform>();
                rt.anchoredPosition3D = Vector3.zero;
                rt.sizeDelta = Vector2.zero;
                m_GuildBossMapExchangeView = go.GetComponent<GuildBossMapExchangeView>();
            }

            return m_GuildBossMapExchangeView;
        }
    }

    private GBossReportView GBossReportView
    {
        get
        {
            if (m_GBossReportView == null)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_GBossReportViewPrefab.gameObject);
                go.transform.SetParent(this.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                RectTransform rt = go.GetComponent<RectTransform>();
                rt.anchoredPosition3D = Vector3.zero;
                rt.sizeDelta = Vector2.zero;
                m_GBossReportView = go.GetComponent<GBossReportView>();
                // Unlike the exchange view and the intro, the report view is given this control.
                m_GBossReportView.RegisterParent(this);
            }

            return m_GBossReportView;
        }
    }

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

                RectTransform rt = go.GetComponent<RectTransform>();
                rt.anchoredPosition3D = Vector3.zero;
                rt.sizeDelta = Vector2.zero;
                m_SystemIntro = go.GetComponent<SystemIntro>();
            }
            
            return m_SystemIntro;
        }
    }

    public float GetLeftBloodPerByStageId(int stageId)
    {
        // An unknown stage reads as 0, the same value as a stage with no blood left.
        if (m_LeftBloodPers.ContainsKey(stageId))
        {
            return m_LeftBloodPers[stageId];
        }
        else
        {
            return 0f;
        }
    }

    /// <summary>
    /// Returns -1 outside the Start phase. Otherwise it returns the first stage, in the table's
    /// enumeration order, whose blood is not 0, or -1 if there is none. For {1: 0, 2: 0.6, 3: 1} in
    /// that order it returns 2.
    /// </summary>
    public int GetFightingStageId()
    {
        if (GuildBossLogic.Instance.State != GuildBossPhase.Start)
        {
            return -1;
        }
        foreach (var item in m_LeftBloodPers)
        {
            if (item.Value != 0f)
            {
                return item.Key;
            }
        }

        return -1;
    }

    private GBossFightView GBossFightView
    {
        get
        {
            if (m_GBossFightView == null)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_GBossFightViewPreb.gameObject);
                go.transform.SetParent(this.transform);

                RectTransform rt = go.GetComponent<RectTransform>();
                if (rt != null)
                {
                    rt.offsetMin = new Vector2(0, 0);
                    rt.offsetMax = new Vector2(1, 1);
                    GlobalFunc.InitialRectTransform(rt);
                }
                m_GBossFightView = go.GetComponent<GBossFightView>();
                m_GBossFightView.RegisterParent(this);
            }

            return m_GBossFightView;
        }
    }

    protected override void OnDoAwake()
    {
        // The map canvas is rendered through the UI camera.
        m_CanvasMap.renderMode = RenderMode.ScreenSpaceCamera;
        m_CanvasMap.worldCamera = UIManager.GetUICamera();
    }

    protected override void PrepareToShow(object uiData)
    {
        // Each widget attached here is freed or unregistered in AlreadyHide, so adding a widget
        // here also means releasing it there.
        CommonUI.Instance.PersonalBoard.RegisterAttach(UICanvas.transform);
		CommonUI.Instance.MenuBar.AttachTo(m_MenuBarAttachPoint, false);
		CommonUI.Instance.MiniChatControl.AttachTo(m_ChatAttachPoint, false);
        CommonUI.Instance.HalfChatControl.AttachTo(UICanvas.transform, true);
        CommonUI.Instance.EmotionPopupControl.AttachTo(UICanvas.transform, true);
        CommonUI.Instance.CommonRecord.AttachTo(UICanvas.transform, true);
        CommonUI.Instance.ItemDetailView.AttachTo(UICanvas.transform, true);
        CommonUI.Instance.OperatePanel.RegisterAttach(UICanvas.transform);
        // InitUI lays out the stage list and blood values from the open-map response passed in
        // uiData.
        InitUI(uiData as GuildBossPlayerOpenBossMapUiRsp);
    }
	
	protected override void ReadyToShow(object uiData)
	{
		CommonUI.Instance.MenuBar.ShowUI();
		CommonUI.Instance.MiniChatControl.ShowUI();
        // The report list is requested only in the Start or Idle phase, and only while
        // GuildBossLogic.Instance.HasReqReports is false; NetWaitControl waits for its response.
        if (GuildBossLogic.Instance.State == GuildBossPhase.Start 
            || GuildBossLogic.Instance.State == GuildBossPhase.Idle)
        {
            if (GuildBossLogic.Instance.HasReqReports == false)
            {
                if (GamePlayer.MainPlayer != null)
                {
                    NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_REPORT_LIST_RSP);
                    GuildBossReportListReq req = new GuildBossReportListReq();
                    req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
                    ClientNet.SendMessage(req);
                }
            }
        }
	}
	
	protected override void AlreadyHide()
	{
		CommonUI.Instance.PersonalBoard.UnRegisterAttach(UICanvas.transform);
		CommonUI.Instance.MenuBar.Free();
		CommonUI.Instance.MiniChatControl.Free();
        CommonUI.Instance.HalfChatControl.Free();
        CommonUI.Instance.EmotionPopupControl.Free();
        CommonUI.Instance.CommonRecord.Free();
        CommonUI.Instance.ItemDetailView.Free();
        CommonUI.Instance.OperatePanel.UnRegisterAttach(UICanvas.transform);
        // The fight view is hidden only if it was created and is still open.
        if (m_GBossFightView != null)
        {
            if (m_GBossFightView.gameObject.activeSelf)
            {
                m_GBossFightView.HideView();
            }
        }
    }

    protected override void OnDoEnable()
    {
        // Polling starts only if the phase is Start at the moment of enabling: the first request
        // goes out after 10 seconds, then every 10 seconds. Each listener added here has a
        // matching removal with the same handler in OnDoDisable.
        if (GuildBossLogic.Instance.State == GuildBossPhase.Start)
        {
            InvokeRepeating("ReqLeftBloods", 10, 10);
        }
        EventManager.AddL2UEventListener<GuildBossPlayerOpenBossStageUiRsp>("L2U_GuildBoss_PlayerOpenBossStageUiRsp", OnHandleGuildBossPlayerOpenBossStageUiRsp);
        EventManager.AddL2UEventListener("L2U_GuildBoss_PlayerBuyFightTimesRsp", OnHandleGuildBossPlayerBuyFightTimesRsp);
        EventManager.AddL2UEventListener<GuildBossPlayerBossBloodRsp>("L2U_GuildBoss_PlayerOpenMapBloodRsp", OnHandleGuildBossPlayerBossBloodRsp);
        EventManager.AddL2UEventListener("L2U_DanceGroup_PlayerKickMemberNtf", HandleKickDGMemberNtf);
        EventManager.AddL2UEventListener<GuildBossPlayerOpenRewardUiRsp>("L2U_GuildBoss_PlayerOpenRewardUiRsp", OnHandlePlayerOpenRewardUIRsp);
    }

    protected override void OnDoDisable()
    {
        // Cancelled whatever the phase is now, as it may have left Start while the window was
        // enabled.
        CancelInvoke("ReqLeftBloods");
        EventManager.RemoveL2UEventListener<GuildBossPlayerOpenBossStageUiRsp>("L2U_GuildBoss_PlayerOpenBossStageUiRsp", OnHandleGuildBossPlayerOpenBossStageUiRsp);
        EventManager.RemoveL2UEventListener("L2U_GuildBoss_PlayerBuyFightTimesRsp", OnHandleGuildBossPlayerBuyFightTimesRsp);
        EventManager.RemoveL2UEventListener<GuildBossPlayerBossBloodRsp>("L2U_GuildBoss_PlayerOpenMapBloodRsp", OnHandleGuildBossPlayerBossBloodRsp);
        EventManager.RemoveL2UEventListener("L2U_DanceGroup_PlayerKickMemberNtf", HandleKickDGMemberNtf);
        EventManager.RemoveL2UEventListener<GuildBossPlayerOpenRewardUiRsp>("L2U_GuildBoss_PlayerOpenRewardUiRsp", OnHandlePlayerOpenRewardUIRsp);
    }

    void ReqLeftBloods()
    {
        GuildBossPlayerBossBloodReq req = new GuildBossPlayerBossBloodReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        ClientNet.SendMessage(req);
    }

    void HandleKickDGMemberNtf()
    {
        // Being kicked from the dance group leaves the map the same way the close button does.
        OnClickCloseBtn();
    }

    void OnHandlePlayerOpenRewardUIRsp(GuildBossPlayerOpenRewardUiRsp rsp)
    {
        this.GuildBossMapExchangeView.ShowView(rsp);
    }

    void OnHandleGuildBossPlayerBossBloodRsp(GuildBossPlayerBossBloodRsp rsp)
    {
        // Stored before the loop so that GetFightingStageId, called for each item, already sees
        // the new values.
        m_LeftBloodPers = rsp.LeftBloodPerList;

        foreach (var item in rsp.LeftBloodPerList)
        {
            if (m_GBossMapStageItems.ContainsKey(item.Key))
            {
                m_GBossMapStageItems[item.Key].ShowView(item.Key, rsp.LeftBloodPerList[item.Key], GetFightingStageId());
            }
        }

        // Child views are refreshed only if they exist and are active.
        if (m_GBossFightView != null)
        {
            if (m_GBossFightView.gameObject.activeSelf)
            {
                m_GBossFightView.RefreshBlood();
            }
        }
        if (m_GBossReportView != null)
        {
            if (m_GBossReportView.gameObject.activeSelf)
            {
                m_GBossReportView.RefreshBossInfo();
            }
        }
    }

    void OnHandleGuildBossPlayerOpenBossStageUiRsp(GuildBossPlayerOpenBossStageUiRsp rsp)
    {
        this.GBossFightView.ShowView(rsp);
    }

    void OnHandleGuildBossPlayerBuyFightTimesRsp()
    {
        RefreshLeftTimes();
    }

    private void RefreshLeftTimes()
    {
        // Free plus bought minus used, clamped at 0: 3 free, 1 bought and 5 used give -1, shown as
        // 0.
        int leftTimes = GuildBossLogic.Instance.FeeFightTimes + GuildBossLogic.Instance.AlreayBuyFightTimes
            - GuildBossLogic.Instance.AlreayUseFightTimes;
        leftTimes = Mathf.Max(0, leftTimes);
        m_LeftTimes.text = SystemTips.GetTipsContent("Gboss_Control_01") + leftTimes;
    }

    private void InitUI(GuildBossPlayerOpenBossMapUiRsp rsp)
    {
        // Must be assigned before the loop, because GetFightingStageId reads it for every item
        // created below.
        m_LeftBloodPers = rsp.LeftBloodPerList;
        RefreshLeftTimes();

        // The i-th entry in the list's enumeration order goes to m_Positions[i]. Stages beyond the
        // number of positions are logged once, and the loop stops.
        int i = 0;
        foreach (var item in rsp.LeftBloodPerList)
        {
            if (i < m_Positions.Length)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_GBossMapStageItemPreb.gameObject);
                go.transform.SetParent(m_Positions[i]);
                RectTransform rt = go.GetComponent<RectTransform>();
                if (rt != null)
                {
                    GlobalFunc.InitialRectTransform(rt);
                }
                GBossMapStageItem gbossMapStageItem = go.GetComponent<GBossMapStageItem>();
                gbossMapStageItem.ShowView(item.Key, item.Value, GetFightingStageId());
                m_GBossMapStageItems.Add(item.Key, gbossMapStageItem);
            }
            else
            {
                Debug.LogError("Positions.length is less than stages.length");
                break;
            }
            i++;
        }
    }

    public void OnClickAddBtn()
    {
        if (GuildBossLogic.Instance.AlreayBuyFightTimes >= GuildBossLogic.Instance.MaxBuyFightTimes)
        {
            CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Gboss_Control_02"), false);
        }
        else
        {
            // Looks up the config for the next purchase by bought + 1, so with 2 already bought it
            // is the price of the 3rd. If the config or the currency icon data is missing, nothing
            // is shown.
            GuildBossBuyFightTimesConf conf = GuildBossLogic.Instance.GetBossBuyFightTimesConf(GuildBossLogic.Instance.AlreayBuyFightTimes + 1);
            if (conf != null)
            {
                StaticData.SpecialItemResStaticData resIcon =  StaticDataVisitor.Instance.GetDataById<SpecialItemResStaticData>(conf.CostMoneyType);
                if (resIcon != null)
                {
                    // The first argument joins the cost number with the currency's Res text. The
                    // second is the number of purchases left: with a cap of 5 and 2 bought, 3.
                    string costContent = SystemTips.GetTipsContent("GuildBoss_CheckBuyTimes", 
                        new string[]{conf.CoustMoneyNum + resIcon.Res, 
                            (GuildBossLogic.Instance.MaxBuyFightTimes - GuildBossLogic.Instance.AlreayBuyFightTimes).ToString()});
                    CommonUI.Instance.TipsBox.ShowYesNoTipsBox(new TipsBoxContent(costContent, string.Empty, null), AddFightTimesYes);
                }
            }

        }
    }

    void AddFightTimesYes()
    {
        // Looked up again when the player confirms, and the owned amount of that currency is
        // checked against the cost before any request is sent.
        GuildBossBuyFightTimesConf conf = GuildBossLogic.Instance.GetBossBuyFightTimesConf(GuildBossLogic.Instance.AlreayBuyFightTimes + 1);
        if (conf != null)
        {
            if (ItemBagLogic.Instance.GetResCount(conf.CostMoneyType) < conf.CoustMoneyNum)
            {
                CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Gboss_Control_03"), false);
            }
            else
            {
                // The left-times label updates only when the buy response raises
                // L2U_GuildBoss_PlayerBuyFightTimesRsp, which calls RefreshLeftTimes.
                NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_BUY_FIGHT_TIMES_RSP);
                GuildBossPlayerBuyFightTimesReq req = new GuildBossPlayerBuyFightTimesReq();
                req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
                ClientNet.SendMessage(req);
            }
        }
    }

    public void ShowSystemIntro(string str)
    {
        this.SystemIntro.ShowView(str);
    }

    /// <summary>
    /// 介绍按钮
    /// </summary>
    public void OnClickTipsBtn()
    {
        ShowSystemIntro(SystemTips.GetIntroContent("GuildBoss_Map"));
    }

    public void OnClickCloseBtn()
    {
        // The coroutine runs on GameMain.maingame, so hiding or disabling this window does not
        // stop it.
        GameMain.maingame.StartCoroutine(GuildBossLogic.Instance.BackToWorld(EWndID.UI_World));
    }

    public void OnClickExchangeBtn()
    {
        // The exchange view is opened later, by OnHandlePlayerOpenRewardUIRsp, when the reward
        // response event arrives.
        NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_REWARD_UI_RSP);
        GuildBossPlayerOpenRewardUiReq req = new GuildBossPlayerOpenRewardUiReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        ClientNet.SendMessage(req);
    }

    public void OnClickReportBtn()
    {
        this.GBossReportView.ShowView();
    }

    /// <summary>
    /// 格式化时间显示
    /// </summary>
    /// <param name="endTime"></param>
    /// <returns></returns>
    public string GetLeftTime(DateTime endTime)
    {
        // Splits the seconds left until endTime, by server time, into hours, minutes and seconds:
        // 3725 seconds gives 01:02:05. A past or current endTime gives 00:00:00, fractions of a
        // second are dropped, and hours above 99 print in full.
        var span = endTime - ServerTime.Instance.CurServerTime;
        double totalSpan = span.TotalSeconds;
        int hour = 0;
        int minute = 0;
        int second = 0;
        if (totalSpan > 0)
        {
            hour = (int)totalSpan / (60 * 60);
            minute = ((int)totalSpan - hour * 60 * 60) / 60;
            second = (int)totalSpan - hour * 3600 - minute * 60;
        }
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }
}
