/*
 * Drives the recharge activity panel and its target rows. Each row stores its config, builds
 * rewards from the male, female and resource lists, pools reward views, and maps target statuses
 * onto the claim button and texts. TRechargeContent builds one row per entry of
 * TotalRechargeStaticDataDic on the first open. It then refreshes row statuses and the recharged
 * total from TotalRechargeData on every open and on each state notification, matching statuses to
 * rows by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using StaticData;

/// <summary>
/// 充值活动的元素
/// </summary>
public class ActivityTRechargeElem : MonoBehaviour
{
    [SerializeField]
    Text m_TxtTitle;

    [SerializeField]
    Text m_TxtStatus;

    [SerializeField]
    Text m_TxtBtnDesc;

    [SerializeField]
    GameObject m_PreCommonRewardItem; //reward item prefab

    [SerializeField]
    RectTransform m_RewardParent; //reward container

    [SerializeField]
    Button m_ReceiveBtn;            //领取按钮

    [SerializeField]
    Sprite m_BtnGraySpr;            //按钮灰色背景

    [SerializeField]
    Sprite m_BtnSpr;            //按钮有颜色背景

    /// <summary>
    /// Supplies the ActivityId and Id for the claim request; InitUI must set it before the button
    /// is clicked.
    /// </summary>
    TotalRechargeConf m_TotalRechargeConf;
    List<GameItemBase> m_UpgradeRewards;//具体的升级奖励
    readonly List<ActivityRewardItem> m_TemplateRewardItems = new List<ActivityRewardItem>();//奖励列表

    public void OnClickReceiveBtn()//领取奖励
    {
        var req = new PlayerActivityClaimRewardReq();
        req.activityId = m_TotalRechargeConf.ActivityId;
        req.targetId = m_TotalRechargeConf.Id;
        ClientNet.SendMessage(req);
        // Waits on both the recharge state notification and the claim response protocol IDs.
        NetWaitControl.StartWaiting(new ProtoID[] { ProtoID.CMD_PLAYER_ACTIVITY_TotalRecharge_STATE_NTF,
            ProtoID.CMD_PLAYER_ACTIVITY_CLAIM_REWARD_RSP });
    }

    /// <summary>
    /// Only COMPLETED enables the button and uses the coloured sprite. CLAIMED keeps the completed
    /// texts and colours and changes the caption, and unlisted values leave the row untouched.
    /// </summary>
    public void RefreshUI(ACTIVITY_TARGET_STATUS_TYPE type)//刷新UI
    {
        switch (type)
        {
            case ACTIVITY_TARGET_STATUS_TYPE.UNOPENED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Chưa hoàn thành";
                m_TxtStatus.color = Color.white;
                m_TxtTitle.color = Color.white;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.NOTCOMPLETED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Chưa hoàn thành";
                m_TxtStatus.color = Color.white;
                m_TxtTitle.color = Color.white;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.COMPLETED:
                m_ReceiveBtn.enabled = true;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnSpr;
                m_TxtStatus.text = "Đã hoàn thành";
                m_TxtStatus.color = Color.green;
                m_TxtTitle.color = Color.green;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.CLAIMED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Đã hoàn thành";
                m_TxtStatus.color = Color.green;
                m_TxtTitle.color = Color.green;
                m_TxtBtnDesc.text = "Đã nhận";
                break;
        }

    }

    public void InitUI(TotalRechargeConf data)
    {
        m_TotalRechargeConf = data;

        // The title shows the config's TotalRecharge threshold.
        m_TxtTitle.text = "Nạp " + data.TotalRecharge + " Vàng";//标题
        m_UpgradeRewards = RewardItem.CreateAndFill(data.MaleRewardItem, data.FemaleRewardItem)
                                  .GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex);
        if (data.RewardResource != null)
        {
            // The resource list is passed for both sexes and appended after the items, so
            // resources fill the last slots.
            m_UpgradeRewards.AddRange(RewardItem.CreateAndFill(data.RewardResource, data.RewardResource)
                                            .GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex));
        }
        CheckCreateUpgradeRewardItem();
    }

    /// <summary>
    /// Keeps the first m_UpgradeRewards.Count pool slots active and hides the rest. Example: 1
    /// pooled view and 3 rewards reactivate slot 0 and clone 2 more; 4 pooled views and 2 rewards
    /// hide slots 2–3.
    /// </summary>
    void CheckCreateUpgradeRewardItem()//奖励
    {
        if (m_TemplateRewardItems.Count > m_UpgradeRewards.Count)//装不下
        {
            for (var i = 0; i < m_TemplateRewardItems.Count; ++i)
                m_TemplateRewardItems[i].gameObject.SetActive(i < m_UpgradeRewards.Count);
        }
        else
        {
            var numexist = m_TemplateRewardItems.Count;
            for (var i = 0; i < m_UpgradeRewards.Count; ++i)
            {
                if (i < numexist)
                {
                    m_TemplateRewardItems[i].gameObject.SetActive(true);
                    continue;
                }
                // Clones inherit the prefab's active state; an inactive clone would be skipped by
                // the fill loop.
                var view = Instantiate(m_PreCommonRewardItem.gameObject);
                m_TemplateRewardItems.Add(view.GetComponent<ActivityRewardItem>());
            }
        }

        for (var i = 0; i < m_TemplateRewardItems.Count; ++i)//创建设置物品
        {
            if (!m_TemplateRewardItems[i].gameObject.activeSelf)
                continue;
            var item = m_TemplateRewardItems[i];
            var trans = item.gameObject.transform;
            // Reparenting keeps world position, so local position and scale are reset afterwards.
            trans.SetParent(m_RewardParent);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            // Only Normal and Resource rewards are written into a slot; both build the same
            // CommonItemInfo.
            if (m_UpgradeRewards[i].catalog == EItemCatalogues.Normal)
            {
                var reward = m_UpgradeRewards[i] as GameNormalItem;
                item.InitItem(new CommonItemInfo
                {
                    ItemId = reward.ItemId,
                    Count = reward.ItemCount,
                    LeftTime = reward.ItemDuration,
                }, false);
                item.SetViewVisible(true);
            }
            else if (m_UpgradeRewards[i].catalog == EItemCatalogues.Resource)
            {
                var reward = m_UpgradeRewards[i] as GameResourceItem;
                item.InitItem(new CommonItemInfo
                {
                    ItemId = reward.ItemId,
                    Count = reward.ItemCount,
                    LeftTime = reward.ItemDuration,
                }, false);
                item.SetViewVisible(true);
            }
        }
    }
}

/// <summary>
/// 充值活动
/// </summary>
public class TRechargeContent : ActivityDetailBase
{
    [SerializeField]
    private RectTransform m_ElemContainer;

    [SerializeField]
    private ActivityTRechargeElem m_ElemPrefab;

    [SerializeField]
    private Text m_ActivityDescription;

    [SerializeField]
    private Text m_TimeRange;

    [SerializeField]
    Text m_TxtCurRecharge;

    /// <summary>
    /// Rows in TotalRechargeStaticDataDic enumeration order, indexed to match TargetStatus.
    /// </summary>
    readonly List<ActivityTRechargeElem> m_Elems = new List<ActivityTRechargeElem>();

    /// <summary>
    /// Notifications are handled only while the panel is enabled; InitUI refreshes on each open to
    /// catch up.
    /// </summary>
    void OnEnable()
    {
        EventManager.AddL2UEventListener("L2U_PlayerActivityTotalRechargeStateNtf", HandleActivityTotalRechargeStateNtf);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener("L2U_PlayerActivityTotalRechargeStateNtf", HandleActivityTotalRechargeStateNtf);
    }

    /// <summary>
    /// On the VIETNAM platform the payment message is sent; every other platform opens the recharge
    /// window.
    /// </summary>
    public void OnRechargeBtnClick()
    {
        if (PCommonLogic.PlatformID == EPID.VIETNAM)
            PCommonLogic.SendPaymentMessage();
        else
        UIManager.ShowUISync(EWndID.UI_Recharge, null);
    }

    /// <summary>
    /// Unlike the online panel, rows are built before the handler runs and no open request is sent.
    /// Statuses therefore apply on the first open from whatever data is already cached.
    /// </summary>
    public override void InitUI()
    {
        if (!m_HasInitUI)
        {
            m_HasInitUI = true;
            var data = ActivityLogic.Instance.GetActivityData().GetActivityStaticDataById(m_ActivityId);
            m_ActivityDescription.text = data.Description;
            m_TimeRange.text = data.BeginTime + " - " + data.EndTime;
            var dic = ActivityLogic.Instance.GetActivityData().TotalRechargeStaticDataDic;
            foreach (var elem in dic)
            {
                var view = Instantiate(m_ElemPrefab.gameObject);
                var script = view.GetComponent<ActivityTRechargeElem>();
                m_Elems.Add(script);
                script.InitUI(elem.Value);
                var trans = view.transform;
                trans.SetParent(m_ElemContainer);
                trans.localPosition = Vector3.zero;
                trans.localScale = Vector3.one;
            }
        }
        HandleActivityTotalRechargeStateNtf();
    }

    /// <summary>
    /// A null TargetStatus only logs an error, and the recharged total is still shown. Statuses
    /// beyond the built rows are ignored.
    /// </summary>
    void HandleActivityTotalRechargeStateNtf()
    {
        var tData = ActivityLogic.Instance.GetActivityData().TotalRechargeData;
        if (tData.TargetStatus != null)
        {
            for (var i = 0; i < tData.TargetStatus.Count; ++i)
            {
                if (i < m_Elems.Count)
                {
                    m_Elems[i].RefreshUI(tData.TargetStatus[i]);
                }
            }
        }
        else
        {
            Debug.LogError("have not get the TotalRechargeData status");
        }
        // Totals above the highest target are capped for display. With a highest target of 1000, a
        // total of 1500 shows "1000+", while exactly 1000 shows "1000".
        if (tData.CurTotalRecharge > tData.GetMaxLevelRecharge())
        {
            m_TxtCurRecharge.text = tData.GetMaxLevelRecharge() + "+";
        }
        else
        {
            m_TxtCurRecharge.text = tData.CurTotalRecharge.ToString();
        }
    }
}
