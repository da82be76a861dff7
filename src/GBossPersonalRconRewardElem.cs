/*
 * Handles one personal scout reward row. InitElem stores the config, builds the threshold tip,
 * picks the rewards for the player's sex and sizes the pool of item objects. LoadAtlas and
 * ReleaseAtlas show or hide the item visuals. RefreshRewardStatus sets the button from the claim
 * flag and the player's exp, and OnClickReceiveBtn sends a claim by config id. InitElem must run
 * first, because every other method reads the reward list or the config it sets.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public class GBossPersonalRconRewardElem : MonoBehaviour
{
    [SerializeField]
    private Text m_RconTipText;
    [SerializeField]
    private GameObject m_PreCommonRewardItem;
    [SerializeField]
    private RectTransform m_RewardParent;
    [SerializeField]
    private Text m_RewardBtnText;
    [SerializeField]
    private Button m_GetRewardButton;
    private List<GameObject> m_TemplateRewardItems = new List<GameObject>();
    private StaticData.GuildBossPlayerScountRewardConf m_ScountRewardConf;
    private List<GameItemBase> m_PreRewards;
    /// <summary>
    /// Scout exp the player needs before the reward can be claimed.
    /// </summary>
    private int m_ScountValue;
    public void InitElem(StaticData.GuildBossPlayerScountRewardConf conf)
    {
        m_ScountRewardConf = conf;
        m_ScountValue = conf.ScountValue;
        // The threshold value and a closing bracket are appended after the localized tip text.
        m_RconTipText.text = SystemTips.GetTipsContent("Gboss_PersonalRecon_01") + conf.ScountValue + "]";
        m_PreRewards = RewardItem.CreateAndFill(conf.MaleRewared, conf.FemaleRewared).GetRewardItems(GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex);
        CheckCreateUpgradeRewardItem();
    }

    public void LoadAtlas()
    {
        // The reward index doubles as the pool index; the pool always holds at least
        // m_PreRewards.Count objects after InitElem.
        for (int i = 0; i < m_PreRewards.Count; ++i)
        {
            CommonItemBrief itemScript = m_TemplateRewardItems[i].GetComponent<CommonItemBrief>();
            // Rewards of any catalog other than Normal or Resource are skipped and leave their
            // object unchanged.
            switch (m_PreRewards[i].catalog)
            {
                case EItemCatalogues.Normal:
                    {
                        GameNormalItem temp = (GameNormalItem)m_PreRewards[i];
                        itemScript.InitItem(new CommonItemInfo()
                        {
                            ItemId = temp.ItemId,
                            Count = temp.ItemCount,
                            LeftTime = temp.ItemDuration,
                        }, false, true);
                        itemScript.SetViewVisible(true);
                    }
                    break;
                case EItemCatalogues.Resource:
                    {
                        GameResourceItem temp = (GameResourceItem)m_PreRewards[i];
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

    public void ReleaseAtlas()
    {
        // Only the first m_PreRewards.Count objects are hidden, which are the ones in use.
        for (int i = 0; i < m_PreRewards.Count; ++i)
        {
            CommonItemBrief itemScript = m_TemplateRewardItems[i].GetComponent<CommonItemBrief>();
            itemScript.SetViewVisible(false);
        }
    }

    private void CheckCreateUpgradeRewardItem()
    {
        // Same pooling as the stage list: extra objects are deactivated, and missing ones are
        // instantiated from the prefab.
        if (m_TemplateRewardItems.Count > m_PreRewards.Count)
        {
            for (int i = 0; i < m_TemplateRewardItems.Count; ++i)
            {
                m_TemplateRewardItems[i].gameObject.SetActive(i < m_PreRewards.Count);
            }
        }
        else
        {
            int iCount = m_TemplateRewardItems.Count;
            for (int i = 0; i < m_PreRewards.Count; ++i)
            {
                if (i < iCount)
                {
                    m_TemplateRewardItems[i].gameObject.SetActive(true);
                }
                else
                {
                    GameObject itemGo = Object.Instantiate(m_PreCommonRewardItem.gameObject);
                    m_TemplateRewardItems.Add(itemGo);
                }
            }
        }

        // Active objects are reparented under the reward parent and have their transform reset.
        for (int i = 0; i < m_TemplateRewardItems.Count; ++i)
        {
            if (m_TemplateRewardItems[i].activeSelf)
            {
                CommonItemBrief item = m_TemplateRewardItems[i].GetComponent<CommonItemBrief>();
                Transform itemTransform = item.gameObject.transform;
                itemTransform.SetParent(m_RewardParent);
                GlobalFunc.InitialTransform(itemTransform);
            }
        }
    }

    public void RefreshRewardStatus(bool alreadyGet, int myExp)
    {
        // Exp below the threshold wins over the claim flag. For example, with threshold 100 and
        // exp 80 the text is "All_NotComplete" and the button is disabled; with exp 120 the result
        // is "All_Get" and enabled if unclaimed, or "All_HaveGet" and disabled if claimed.
        if (m_ScountValue > myExp)
        {
            m_RewardBtnText.text = SystemTips.GetTipsContent("All_NotComplete");
        }
        else
        {
            m_RewardBtnText.text = SystemTips.GetTipsContent(alreadyGet ? "All_HaveGet" : "All_Get");
        }
        if (alreadyGet || m_ScountValue > myExp)
        {
            m_GetRewardButton.interactable = false;
        }
        else
        {
            m_GetRewardButton.interactable = true;
        }
    }

    public void OnClickReceiveBtn()
    {
        // The wait indicator is started for the response command before sending, and the claim is
        // identified only by the config id.
        NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_GET_SOCUNT_REWARD_RSP);
        GuildBossPlayerGetSCountRewardReq req = new GuildBossPlayerGetSCountRewardReq();
        req.roleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        req.Id = m_ScountRewardConf.Id;
        ClientNet.SendMessage(req);
    }
}
