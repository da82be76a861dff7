/*
 * Shows the guild boss stage-clear reward panel. ShowView sets the title and an optional kill
 * line, then rebuilds two reward lists: the stage drops, and the group scout rewards for the
 * current scout level. Each reward is bound by index to an object from a pool of reward-item
 * objects, and the claim button state is set last. InitUI must run before LoadAtlas, because
 * LoadAtlas reads items[i] for every reward and the pools only reach that size inside InitUI.
 * While the panel is enabled, a claim response turns the button into its claimed state.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GBossKilledBossRewardInfo : MonoBehaviour
{
    [SerializeField]
    private Text m_TitleText;
    [SerializeField]
    private Text m_DescribeText;
    [SerializeField]
    private GameObject m_PreCommonRewardItem;
    [SerializeField]
    private RectTransform m_LevelDropRewardContainer;
    [SerializeField]
    private RectTransform m_GroupRewardContainer;
    [SerializeField]
    private Button m_GetRewardButton;
    [SerializeField]
    private Text m_RewardBtnText;

    /// <summary>
    /// Stage id from the last open response; OnClickRewardBtn reuses it for the claim request.
    /// </summary>
    private int m_StageId;
    /// <summary>
    /// Reward data lists are replaced on every InitUI call, while the two object lists below are
    /// pools that only grow; surplus objects are deactivated, never destroyed.
    /// </summary>
    private List<GameItemBase> m_StageRewards = new List<GameItemBase>();
    private List<GameItemBase> m_GroupScoutRewards = new List<GameItemBase>();
    private List<GameObject> m_StageRewardItems = new List<GameObject>();
    private List<GameObject> m_GroupScoutRewardItems = new List<GameObject>();
    /// <summary>
    /// The listener exists only while the panel is enabled, so a claim response that arrives while
    /// the panel is hidden does not touch the button.
    /// </summary>
    void OnEnable()
    {
        EventManager.AddL2UEventListener<GuildBossPlayerGetPassStageRewardRsp>("L2U_GuildBoss_PlayerGetPassStageRewardRsp", OnHandleGuildBossPlayerGetPassStageRewardRsp);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener<GuildBossPlayerGetPassStageRewardRsp>("L2U_GuildBoss_PlayerGetPassStageRewardRsp", OnHandleGuildBossPlayerGetPassStageRewardRsp);
    }

    private void OnHandleGuildBossPlayerGetPassStageRewardRsp(GuildBossPlayerGetPassStageRewardRsp rsp)
    {
        // The response content is not read: any arrival forces the "already taken" text and
        // disables the button.
        RefreshRewardStatus(true, true);
    }

    public void ShowView()
    {
        gameObject.SetActive(true);
    }

    public void ShowView(string bossName, GuildBossPlayerOpenStageRewardRsp rsp,bool hasKOBoss)
    {
        m_TitleText.text = SystemTips.GetTipsContent("GuildBoss_KillBossRewardTip");
        // The kill description needs both a boss name and a knocked-out boss; otherwise the line
        // is hidden rather than left with old text.
        if (bossName != null&&hasKOBoss)
        {
            m_DescribeText.text = SystemTips.GetTipsContent("GuildBoss_KillBossTip", bossName);
            m_DescribeText.gameObject.SetActive(true);
        }
        else
        {
            m_DescribeText.gameObject.SetActive(false);
        }
        m_StageId = rsp.StageId;
        // Order matters: InitUI resizes the pools to the new reward counts before the two
        // LoadAtlas calls index into them.
        InitUI(m_StageId);
        LoadAtlas(m_StageRewards, m_StageRewardItems);
        LoadAtlas(m_GroupScoutRewards, m_GroupScoutRewardItems);
        RefreshRewardStatus(hasKOBoss, rsp.IsGetWinRecord);
        gameObject.SetActive(true);
    }

    private void LoadAtlas(List<GameItemBase> datas, List<GameObject> items)
    {
        // Loops over the data, not the objects, so the pool must hold at least datas.Count
        // objects, which the CheckCreate methods ensure.
        for (int i = 0; i < datas.Count; ++i)
        {
            CommonItemBrief itemScript = items[i].GetComponent<CommonItemBrief>();
            // Only Normal and Resource catalogs are bound; a reward of any other catalog leaves
            // its object showing whatever it held before.
            switch (datas[i].catalog)
            {
                case EItemCatalogues.Normal:
                    {
                        GameNormalItem temp = (GameNormalItem)datas[i];
                        itemScript.InitItem(new CommonItemInfo() { ItemId = temp.ItemId, 
                                                                   Count = temp.ItemCount,
                                                                   LeftTime = temp.ItemDuration,
                                                                 }, false, true);
                        itemScript.SetViewVisible(true);
                    }
                    break;
                case EItemCatalogues.Resource:
                    {
                        GameResourceItem temp = (GameResourceItem)datas[i];
                        itemScript.InitItem(new CommonItemInfo()
                        {
                            ItemId = temp.ItemId,
                            Count = temp.ItemCount,
                            LeftTime = temp.ItemDuration,
                        }, false, true);
                        itemScript.SetViewVisible(true);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Only active objects are touched, that is, those in use by the current reward lists;
    /// deactivated surplus objects are skipped.
    /// </summary>
    private void ReleaseAtlas()
    {
        for (int i = 0; i < m_StageRewardItems.Count; ++i)
        {
            if (m_StageRewardItems[i].activeSelf)
            {
                CommonItemBrief itemScript = m_StageRewardItems[i].GetComponent<CommonItemBrief>();
                itemScript.SetViewVisible(false);
            }
        }
        for (int i = 0; i < m_GroupScoutRewardItems.Count; ++i)
        {
            if (m_GroupScoutRewardItems[i].activeSelf)
            {
                CommonItemBrief itemScript = m_GroupScoutRewardItems[i].GetComponent<CommonItemBrief>();
                itemScript.SetViewVisible(false);
            }
        }
    }
    /// <summary>
    /// Rewards and items are built on each call, for the stage and the scout level read now.
    /// </summary>
    private void InitUI(int stageId)
    {
        // A missing stage config leaves the list empty, so the following pool step deactivates
        // every stage item object.
        StaticData.GuildBossStageConf stageConf = GuildBossLogic.Instance.GetBossStageConfByStageId(stageId);
        m_StageRewards = new List<GameItemBase>();
        if (stageConf != null)
        {
            // The reward set is picked by the main player's sex from the male and female reward
            // fields.
            m_StageRewards = RewardItem.CreateAndFill(stageConf.MaleRewared, stageConf.FemaleRewared).GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex);
        }
        CheckCreateStageRewardItem(m_LevelDropRewardContainer);
        // Group rewards follow the guild's scout level as read at this moment, so reopening after
        // a level change shows different rewards.
        StaticData.GuildBossGroupScountConf scoutConf = GuildBossLogic.Instance.GetGroupScoutConfByLevel(GuildBossLogic.Instance.ScoutInfo.GuildScoutsLevel);
        m_GroupScoutRewards = new List<GameItemBase>();
        if (scoutConf != null)
        {
            m_GroupScoutRewards = RewardItem.CreateAndFill(scoutConf.MaleRewareItem,  scoutConf.FemaleRewareItem).GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex);
        }
        CheckCreateGroupScoutRewardItem(m_GroupRewardContainer);
    }
    private void CheckCreateStageRewardItem(RectTransform elemsParent)
    {
        // Pool sizing example: 5 pooled objects and 3 rewards deactivates objects 3 and 4; 2
        // pooled objects and 4 rewards reactivates 0 and 1 and instantiates two more from the
        // prefab.
        if (m_StageRewardItems.Count > m_StageRewards.Count)
        {
            for (int i = 0; i < m_StageRewardItems.Count; ++i)
            {
                m_StageRewardItems[i].SetActive(i < m_StageRewards.Count);
            }
        }
        else
        {
            int iCount = m_StageRewardItems.Count;
            for (int i = 0; i < m_StageRewards.Count; ++i)
            {
                if (i < iCount)
                {
                    m_StageRewardItems[i].SetActive(true);
                }
                else
                {
                    GameObject itemGo = Object.Instantiate(m_PreCommonRewardItem.gameObject);
                    m_StageRewardItems.Add(itemGo);
                }
            }
        }

        // Every active pool object is reparented under the container and its transform reset;
        // inactive surplus objects stay where they were.
        for (int i = 0; i < m_StageRewardItems.Count; ++i)
        {
            if (m_StageRewardItems[i].activeSelf)
            {
                CommonItemBrief item = m_StageRewardItems[i].GetComponent<CommonItemBrief>();
                Transform itemTransform = item.gameObject.transform;
                itemTransform.SetParent(elemsParent);
                GlobalFunc.InitialTransform(itemTransform);
            }
        }
    }

    private void CheckCreateGroupScoutRewardItem(RectTransform elemsParent)
    {
        // Same pooling as for stage rewards, applied to the group scout list and its own pool.
        if (m_GroupScoutRewardItems.Count > m_GroupScoutRewards.Count)
        {
            for (int i = 0; i < m_GroupScoutRewardItems.Count; ++i)
            {
                m_GroupScoutRewardItems[i].SetActive(i < m_GroupScoutRewards.Count);
            }
        }
        else
        {
            int iCount = m_GroupScoutRewardItems.Count;
            for (int i = 0; i < m_GroupScoutRewards.Count; ++i)
            {
                if (i < iCount)
                {
                    m_GroupScoutRewardItems[i].SetActive(true);
                }
                else
                {
                    GameObject itemGo = Object.Instantiate(m_PreCommonRewardItem.gameObject);
                    m_GroupScoutRewardItems.Add(itemGo);
                }
            }
        }

        for (int i = 0; i < m_GroupScoutRewardItems.Count; ++i)
        {
            if (m_GroupScoutRewardItems[i].activeSelf)
            {
                CommonItemBrief item = m_GroupScoutRewardItems[i].GetComponent<CommonItemBrief>();
                Transform itemTransform = item.gameObject.transform;
                itemTransform.SetParent(elemsParent);
                GlobalFunc.InitialTransform(itemTransform);
            }
        }
    }

    public void HideView(bool bReleaseAtlas)
    {
        // Passing false keeps the item visuals as they are and only deactivates the panel.
        if (bReleaseAtlas)
        {
            ReleaseAtlas();
        }
        gameObject.SetActive(false);
    }

    public void OnClickRewardBtn()
    {
        StaticData.GuildBossStageConf stageConf = GuildBossLogic.Instance.GetBossStageConfByStageId(m_StageId);
        if (stageConf != null)
        {
            // The wait indicator is started for the response command before sending; with no stage
            // config, nothing is started or sent.
            NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_GET_PASS_STAGE_REWARD_RSP);
            GuildBossPlayerGetPassStageRewardReq req = new GuildBossPlayerGetPassStageRewardReq();
            req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
            // Id takes the config's own id, while StageId is the stored stage id from the open
            // response.
            req.Id = stageConf.Id;
            req.StageId = m_StageId;
            ClientNet.SendMessage(req);
        }
    }

    private void RefreshRewardStatus(bool isKilledBoss, bool alreadyGet)
    {
        // The text depends only on alreadyGet, but the button needs both conditions. For example,
        // a boss that was killed and already claimed shows "All_HaveGet" with the button disabled,
        // while killed and not claimed shows "All_Get" with the button enabled.
        m_RewardBtnText.text = SystemTips.GetTipsContent(alreadyGet ? "All_HaveGet" : "All_Get");
        if (isKilledBoss && !alreadyGet)
        {
            m_GetRewardButton.interactable = true;
        }
        else
        {
            m_GetRewardButton.interactable = false;
        }
    }
}
