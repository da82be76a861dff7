/*
 * Drives two activity panels: reward rows for a spend-gold target, and an accumulated-online-time
 * panel with its own rows. Each row component stores a config record in InitUI. It builds that
 * target's reward list, then pools reward views under a container, reusing instances and hiding
 * extras. RefreshUI maps a target status onto the claim button and the texts, and
 * OnClickReceiveBtn sends a claim request and starts a network wait. TOnlineContent builds its
 * rows once from the shared online data and refreshes them by index on each state notification.
 * While the activity is open and a target is unfinished, it counts online seconds locally and
 * writes them back when disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using StaticData;

/// <summary>
/// One target row of the spend-gold activity; InitUI must run before a click, because the claim
/// request reads the config that InitUI stores.
/// </summary>
public class TConsumptionElem : MonoBehaviour
{
    [SerializeField]
    Text m_TxtTitle;

    [SerializeField]
    Text m_TxtStatus;

    [SerializeField]
    Text m_TxtBtnDesc;

    /// <summary>
    /// Cloned once per extra reward slot; the clone must carry an ActivityRewardItem, since the
    /// pool stores the GetComponent result.
    /// </summary>
    [SerializeField]
    GameObject m_PreCommonRewardItem; //reward item prefab

    [SerializeField]
    RectTransform m_RewardParent; //reward container

    /// <summary>
    /// RefreshUI toggles the component's enabled flag rather than interactable, so a disabled
    /// button stops responding to clicks without any other visual change.
    /// </summary>
    [SerializeField]
    Button m_ReceiveBtn;            //领取按钮

    [SerializeField]
    Sprite m_BtnGraySpr;            //按钮灰色背景

    [SerializeField]
    Sprite m_BtnSpr;            //按钮有颜色背景
         

    /// <summary>
    /// Supplies the ActivityId and Id sent when the reward is claimed.
    /// </summary>
    TotalConsumptionConf m_TotalConsumptionConf;
    /// <summary>
    /// Rebuilt on each InitUI; entry i is shown by pool slot i in m_TemplateRewardItems.
    /// </summary>
    List<GameItemBase> m_UpgradeRewards;//具体的升级奖励
    /// <summary>
    /// Pool of reward views that only grows; surplus views are deactivated rather than destroyed.
    /// </summary>
    readonly List<ActivityRewardItem> m_TemplateRewardItems = new List<ActivityRewardItem>();//奖励列表

    public void OnClickReceiveBtn()//领取奖励
    {
        var req = new PlayerActivityClaimRewardReq();
        req.activityId = m_TotalConsumptionConf.ActivityId;
        req.targetId = m_TotalConsumptionConf.Id;
        ClientNet.SendMessage(req);
        // Waits on two protocol IDs, the consumption state notification and the claim response;
        // the online row waits on the claim response alone.
        NetWaitControl.StartWaiting(new ProtoID[] { ProtoID.CMD_PLAYER_ACTIVITY_TotalConsumption_STATE_NTF,
            ProtoID.CMD_PLAYER_ACTIVITY_CLAIM_REWARD_RSP });
    }

    /// <summary>
    /// UNOPENED and NOTCOMPLETED render identically, and COMPLETED is the only state that enables
    /// the button. CLAIMED keeps the completed colours and text but changes the button caption. A
    /// value outside these four cases leaves the row as it was.
    /// </summary>
    public void RefreshUI(ACTIVITY_TARGET_STATUS_TYPE type)//刷新UI
    {
        switch (type)
        {
            case ACTIVITY_TARGET_STATUS_TYPE.UNOPENED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Chưa xong";
                m_TxtStatus.color = Color.white;
                m_TxtTitle.color = Color.white;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.NOTCOMPLETED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Chưa xong";
                m_TxtStatus.color = Color.white;
                m_TxtTitle.color = Color.white;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.COMPLETED:
                m_ReceiveBtn.enabled = true;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnSpr;
                m_TxtStatus.text = "Đã xong";
                m_TxtStatus.color = Color.green;
                m_TxtTitle.color = Color.green;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.CLAIMED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Đã xong";
                m_TxtStatus.color = Color.green;
                m_TxtTitle.color = Color.green;
                m_TxtBtnDesc.text = "Đã nhận";
                break;
        }

    }

    public void InitUI(TotalConsumptionConf data)
    {
        m_TotalConsumptionConf = data;

        m_TxtTitle.text = "Tiêu " + data.TotalConsumption + "Vàng";//标题
        // Builds the reward list from the male and female item lists, resolved with the main
        // player's sex.
        m_UpgradeRewards = RewardItem.CreateAndFill(data.MaleRewardItem, data.FemaleRewardItem)
                                  .GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex);
        if (data.RewardResource != null)
        {
            // The resource list is passed as both arguments, so it does not vary by sex; it is
            // appended after the items and fills the last slots.
            m_UpgradeRewards.AddRange(RewardItem.CreateAndFill(data.RewardResource, data.RewardResource)
                                            .GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex));
        }

        // Must follow the list build, because the pool is sized from m_UpgradeRewards.Count.
        CheckCreateUpgradeRewardItem();
    }

    /// <summary>
    /// Resizes the pool to the reward count, then fills each active slot. Example: with 5 pooled
    /// views and 3 rewards, slots 0–2 stay active and 3–4 are hidden. With 2 pooled views and 4
    /// rewards, slots 0–1 are reactivated and 2 clones are added for slots 2–3.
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
            // Captured before the loop because Add grows Count as clones are appended.
            var numexist = m_TemplateRewardItems.Count;
            for (var i = 0; i < m_UpgradeRewards.Count; ++i)
            {
                if (i < numexist)
                {
                    m_TemplateRewardItems[i].gameObject.SetActive(true);
                    continue;
                }
                // A clone takes the prefab's active state, and the fill loop skips inactive slots,
                // so the prefab must be saved active for new slots to show.
                var view = Instantiate(m_PreCommonRewardItem.gameObject);
                m_TemplateRewardItems.Add(view.GetComponent<ActivityRewardItem>());
            }
        }

        // In both branches the active slots are exactly indices below the reward count, so
        // m_UpgradeRewards[i] is in range for every slot that passes the activeSelf check.
        for (var i = 0; i < m_TemplateRewardItems.Count; ++i)//创建设置物品
        {
            if (!m_TemplateRewardItems[i].gameObject.activeSelf)
                continue;
            var item = m_TemplateRewardItems[i];
            var trans = item.gameObject.transform;
            // SetParent keeps world position by default, so local position and scale are reset
            // afterwards to drop any offset or scale picked up from the move.
            trans.SetParent(m_RewardParent);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            // Normal and Resource rewards build the same CommonItemInfo. A slot whose reward has
            // any other catalogue stays active with whatever it displayed before.
            if (m_UpgradeRewards[i].catalog == EItemCatalogues.Normal)
            {
                // The as-cast relies on catalog matching the concrete type; a mismatch yields null
                // here.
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
/// 累计在线活动
/// </summary>
public class TOnlineContent : ActivityDetailBase
{
    [SerializeField]
    private RectTransform m_ElemContainer;

    [SerializeField]
    private TOnlineElem m_ElemPrefab;

    [SerializeField]
    private Text m_ActivityDescription;

    [SerializeField]
    private Text m_TimeRange;

    [SerializeField]
    Text m_TxtCurOnlineSeconds;

    [SerializeField]
    private Text m_TxtCurOnline;

    /// <summary>
    /// Rows in the enumeration order of TotalOnlineDataDic; status i in TargetStatus refreshes
    /// m_Elems[i].
    /// </summary>
    readonly List<TOnlineElem> m_Elems = new List<TOnlineElem>();

    /// <summary>
    /// Set only by the state handler: true while the activity is open and at least one shown target
    /// is unfinished.
    /// </summary>
    bool m_UpdateOnlineTime;
    /// <summary>
    /// Seeded from the server value on each notification, then advanced by frame time in Update.
    /// </summary>
    float m_CurOnlineSeconds;
    /// <summary>
    /// Frame counter that throttles text updates.
    /// </summary>
    int m_count;
    /// <summary>
    /// Time accumulates every frame, but the label is rewritten only when the counter passes 10.
    /// Counting from 0, that is every 11th frame, after which the counter resets to 0.
    /// </summary>
    void Update()
    {
        if (m_UpdateOnlineTime)
        {
            m_CurOnlineSeconds += Time.deltaTime;
            m_count += 1;
            if (m_count > 10)
            {
                m_count = 0;
                // Truncates fractional seconds for display only; the float keeps the remainder.
                m_TxtCurOnlineSeconds.text = CalOnlineTime((int)m_CurOnlineSeconds);
            }
        }
    }

    /// <summary>
    /// The listener lives only while the panel is enabled, so InitUI re-reads the cached data
    /// itself on each open.
    /// </summary>
    void OnEnable()
    {
        EventManager.AddL2UEventListener("L2U_PlayerActivityTotalOnlineStateNtf", HandleActivityTotalOnlineStateNtf);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener("L2U_PlayerActivityTotalOnlineStateNtf", HandleActivityTotalOnlineStateNtf);
        // Writes the locally counted seconds back, so the next open starts from them instead of
        // from the last server value; only while counting, when the counter holds them.
        if (m_UpdateOnlineTime)
            ActivityLogic.Instance.GetActivityData().TotalOnlineData.CurTotalOnlineSeconds = (int)m_CurOnlineSeconds;
    }

    /// <summary>
    /// The handler runs before the one-time row build. On the first open no row exists yet, so rows
    /// receive statuses from the next notification, while the counter texts are set at once.
    /// </summary>
    public override void InitUI()
    {
        HandleActivityTotalOnlineStateNtf();

        // Sent on every open, not only the first.
        var req = new PlayerActivityTotalOnlineOpenUIReq();
        req.activityId = m_ActivityId;
        ClientNet.SendMessage(req);

        // m_HasInitUI comes from ActivityDetailBase and guards the one-time description, time
        // range and row build.
        if (!m_HasInitUI)
        {
            m_HasInitUI = true;
            var data = ActivityLogic.Instance.GetActivityData().GetActivityStaticDataById(m_ActivityId);
            m_ActivityDescription.text = data.Description;
            m_TimeRange.text = data.BeginTime + " - " + data.EndTime;
            // Dictionary enumeration order sets the row order, and that order has to match the
            // index order of TargetStatus.
            var dic = ActivityLogic.Instance.GetActivityData().TotalOnlineDataDic;
            foreach (var elem in dic)
            {
                var view = Instantiate(m_ElemPrefab.gameObject);
                var script = view.GetComponent<TOnlineElem>();
                m_Elems.Add(script);
                script.InitUI(elem.Value);
                var trans = view.transform;
                trans.SetParent(m_ElemContainer);
                trans.localPosition = Vector3.zero;
                trans.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Refreshes rows from the shared TotalOnlineData, then decides whether the counter runs.
    /// Statuses beyond the existing rows are ignored.
    /// </summary>
    void HandleActivityTotalOnlineStateNtf()
    {
        var tData = ActivityLogic.Instance.GetActivityData().TotalOnlineData;
        var isAllComplete = true;
        if (tData != null)
        {
            if (tData.TargetStatus != null)
            {
                for (var i = 0; i < tData.TargetStatus.Count; ++i)
                {
                    if (i < m_Elems.Count)
                    {
                        m_Elems[i].RefreshUI(tData.TargetStatus[i]);
                        // isAllComplete ends false if any shown row is UNOPENED or NOTCOMPLETED.
                        // With a null or empty TargetStatus it stays true, and an open activity
                        // then shows the done text.
                        if (isAllComplete && tData.TargetStatus[i] == ACTIVITY_TARGET_STATUS_TYPE.UNOPENED
                            || tData.TargetStatus[i] == ACTIVITY_TARGET_STATUS_TYPE.NOTCOMPLETED)
                        {
                            isAllComplete = false;
                        }
                    }
                }
            }
            if (tData.IsOpening)
            {
                m_TxtCurOnlineSeconds.gameObject.SetActive(true);
                m_TxtCurOnline.gameObject.SetActive(true);
                // Each notification reseeds the counter from the server value, replacing seconds
                // counted locally since the last one.
                m_CurOnlineSeconds = tData.CurTotalOnlineSeconds;
                if (!isAllComplete)
                {
                    m_UpdateOnlineTime = true;
                    m_TxtCurOnlineSeconds.text = CalOnlineTime(tData.CurTotalOnlineSeconds);
                }
                else
                {
                    m_UpdateOnlineTime = false;
                    // Every shown target is done, so counting stops and the done text replaces the
                    // time.
                    m_TxtCurOnlineSeconds.text = "Đã xong";
                }
            }
            else
            {
                // When closed, both texts are hidden and counting stops, so OnDisable skips the
                // write-back.
                m_UpdateOnlineTime = false;
                m_TxtCurOnlineSeconds.gameObject.SetActive(false);
                m_TxtCurOnline.gameObject.SetActive(false);
            }
        }
        else
            Debug.LogError("Total Online data is null !");
    }

    /// <summary>
    /// Minutes are not rolled into hours: 3725 seconds gives 62 minutes and 5 seconds, shown as
    /// "62m 5s".
    /// </summary>
    string CalOnlineTime(int totalSeconds)
    {
        var min = totalSeconds / 60;
        var seconds = totalSeconds % 60;
        return min + "m " + seconds + "s";
    }
}

/// <summary>
/// 累计在线活动的元素
/// </summary>
public class TOnlineElem : MonoBehaviour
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

    TotalOnlineConf m_TotalOnlineConf;
    List<GameItemBase> m_UpgradeRewards;//具体的升级奖励
    readonly List<ActivityRewardItem> m_TemplateRewardItems = new List<ActivityRewardItem>();//奖励列表

    /// <summary>
    /// Unlike the consumption row, this claim waits only on the claim response ID.
    /// </summary>
    public void OnClickReceiveBtn()//领取奖励
    {
        var req = new PlayerActivityClaimRewardReq();
        req.activityId = m_TotalOnlineConf.ActivityId;
        req.targetId = m_TotalOnlineConf.Id;
        ClientNet.SendMessage(req);
        NetWaitControl.StartWaiting(new ProtoID[] { ProtoID.CMD_PLAYER_ACTIVITY_CLAIM_REWARD_RSP });
    }

    /// <summary>
    /// Same status mapping as the consumption row, except that the status text colour is never
    /// changed, only the title's.
    /// </summary>
    public void RefreshUI(ACTIVITY_TARGET_STATUS_TYPE type)//刷新UI
    {
        switch (type)
        {
            case ACTIVITY_TARGET_STATUS_TYPE.UNOPENED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Chưa hoàn thành";
                m_TxtTitle.color = Color.white;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.NOTCOMPLETED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Chưa hoàn thành";
                m_TxtTitle.color = Color.white;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.COMPLETED:
                m_ReceiveBtn.enabled = true;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnSpr;
                m_TxtStatus.text = "Đã hoàn thành";
                m_TxtTitle.color = Color.green;
                m_TxtBtnDesc.text = "Nhận";
                break;
            case ACTIVITY_TARGET_STATUS_TYPE.CLAIMED:
                m_ReceiveBtn.enabled = false;
                m_ReceiveBtn.GetComponent<Image>().sprite = m_BtnGraySpr;
                m_TxtStatus.text = "Đã hoàn thành";
                m_TxtTitle.color = Color.green;
                m_TxtBtnDesc.text = "Đã nhận";
                break;
        }

    }

    public void InitUI(TotalOnlineConf data)
    {
        m_TotalOnlineConf = data;

        // The title shows the config's TotalOnlineTime as the minute target.
        m_TxtTitle.text = "Quà " + data.TotalOnlineTime + " Phút";//标题
        m_UpgradeRewards = RewardItem.CreateAndFill(data.MaleRewardItem, data.FemaleRewardItem)
                                  .GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex);
        if (data.RewardResource != null)
        {
            m_UpgradeRewards.AddRange(RewardItem.CreateAndFill(data.RewardResource, data.RewardResource)
                                            .GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex));
        }

        CheckCreateUpgradeRewardItem();
    }

    /// <summary>
    /// Same pooling as the consumption row: hide surplus views or add clones, then fill the first
    /// m_UpgradeRewards.Count slots by index.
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
                // New clones take the prefab's active state, and only active slots are filled
                // below.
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
            // Resets local position and scale after reparenting, because SetParent keeps the world
            // transform.
            trans.SetParent(m_RewardParent);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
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
