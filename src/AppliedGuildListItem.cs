/*
 * Renders one guild row in a list of guilds the player can apply to, and sends apply or cancel
 * requests for that guild. InitItem fills the texts, rank badge and apply state from a
 * DanceGroupBaseInfo. It also rewires the row's Button to report the row's data and index, and
 * stores the info that GuildId and both button handlers read later. Awake computes the highest
 * rank the digit images can show, and SetRankNum uses that limit to choose between images and
 * plain text.
 */
using UnityEngine;
using Protocols;
using UnityEngine.UI;
using System;

public class AppliedGuildListItem : MonoBehaviour 
{
    [SerializeField]
    private Text m_GuildNameTxt;
    [SerializeField]
    private Text m_GuildIdTxt;
    [SerializeField]
    private Text m_LevelTxt;
    [SerializeField]
    private Text m_HonourTxt;
    [SerializeField]
    private Text m_CountTxt;
    [SerializeField]
    private Text m_ApplyBtnTxt;
    [SerializeField]
    private Image m_ApplyBtnImg;
    [SerializeField]
    private Sprite m_ApplyBtnNormalSprite;
    [SerializeField]
    private Sprite m_ApplyBtnCancelSprite;

    [SerializeField]
    private Sprite[] m_SpecialNumArr;

    [SerializeField]
    private Sprite[] m_NumArr;

    [SerializeField]
    private Image[] m_RankImageList;
    [SerializeField]
    private Text m_RankText;



    DanceGroupBaseInfo m_GuildInfo;

    /// <summary>
    /// Highest rank the digit images can spell, summed in Awake as 9 * 10^i per image, so three
    /// images give 9 + 90 + 900 = 999. It stays 0 until Awake runs, and until then every positive
    /// rank is shown as text.
    /// </summary>
    private double m_MaxRankValue = 0;

    public uint GuildId
    {
        get
        {
            return m_GuildInfo != null ? m_GuildInfo.id : 0;
        }
    }

    private bool m_HasApplied = false;
    public bool HasApplied
    {
        get { return m_HasApplied;  }
        // Setting the flag also swaps the button caption and sprite, so the button shows the
        // action the next click takes: cancel when applied, apply otherwise.
        set
        {
            m_HasApplied = value;
            m_ApplyBtnTxt.text = value ? SystemTips.GetTipsContent("Guild_ApplyBtnTextCancel") : SystemTips.GetTipsContent("Guild_ApplyBtnTextApply");
            m_ApplyBtnImg.sprite = value ? m_ApplyBtnCancelSprite : m_ApplyBtnNormalSprite;
        }
    }

    private bool m_IsSelected = false;
    public bool IsSelected
    {
        get
        {
            return m_IsSelected;
        }
        set
        {
            // A selected row disables its own Button, so clicking it again raises no click.
            GetComponent<Button>().interactable = !value;
            m_IsSelected = value;
        }
    }

    public void InitItem(DanceGroupBaseInfo itemInfo, Action<DanceGroupBaseInfo, int> onItemClick, int index, bool hasApplied)
    {
        SetRankNum(itemInfo.rank);
        m_GuildNameTxt.text = itemInfo.name;
        m_GuildIdTxt.text = SystemTips.GetTipsContent("GuildLobby_ApplieGuildLI_01") + itemInfo.id;
        m_LevelTxt.text = SystemTips.GetTipsContent("All_Level")
                 + itemInfo.level.ToString();
        m_HonourTxt.text = itemInfo.curHonor.ToString();
        m_CountTxt.text = itemInfo.memberCount + "/" + itemInfo.MaxMemberCount;
        HasApplied = hasApplied;
        // Clearing first keeps repeated InitItem calls on the same row from stacking handlers; the
        // new listener captures this call's itemInfo and index.
        GetComponent<Button>().onClick.RemoveAllListeners();
        GetComponent<Button>().onClick.AddListener(() =>
            {
                if (onItemClick != null)
                {
                    onItemClick(itemInfo, index);
                }
            });

        IsSelected = false;
        m_GuildInfo = itemInfo;
        SetViewVisible(true);
    }

    public void SetViewVisible(bool flag)
    {
        this.gameObject.SetActive(flag);
    }

    public void OnApplyBtnClick()
    {
        
        // The request sent matches the current state, and the state then flips locally at once,
        // without waiting for a server reply.
        if (HasApplied)
        {
            PlayerCancelApplyJoinDanceGroupReq req = new PlayerCancelApplyJoinDanceGroupReq();
            req.id = m_GuildInfo.id;
            ClientNet.SendMessage(req);
        }
        else
        {
            PlayerApplyJoinDanceGroupReq req = new PlayerApplyJoinDanceGroupReq();
            req.id = m_GuildInfo.id;
            ClientNet.SendMessage(req);
        }
        HasApplied = !HasApplied; 
    }

    public void OnContractBtnClick()
    {
        // The leader can't contact themself, so only a tip is shown.
        if (GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId == m_GuildInfo.leaderId)
        {
            CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Guild_YouAreTheLeader"), false);
            return;
        }

        FriendInfo friendInfo = new FriendInfo();
        friendInfo.id = m_GuildInfo.leaderId;
        friendInfo.name = m_GuildInfo.leaderName;
        friendInfo.sex = (ESex)m_GuildInfo.leaderSex;
        friendInfo.isVIP = m_GuildInfo.leaderIsVip;
        friendInfo.vipLevel = m_GuildInfo.leaderVipLevel;

        // A friend window that exists and is active is refreshed with the leader in place; in
        // every other case the friend window is opened for the leader.
        FriendControl control = FindObjectOfType<FriendControl>();
        if (control != null)
        {
            if (control.gameObject.activeSelf)
            {
                control.RefreshUI(friendInfo);
            }
            else
            {
                UIManager.ShowUISync(EWndID.UI_Friend, friendInfo, GlobalFunc.GetCurSceneWndID());
            }
        }
        else
        {
            UIManager.ShowUISync(EWndID.UI_Friend, friendInfo, GlobalFunc.GetCurSceneWndID());
        }
    }

    private void SetRankNum(int rank)
    {
        // Returns before anything is hidden, so the badge from the previous InitItem stays on
        // screen.
        if (rank <= 0)
        {
            Debug.LogError("rank is error: " + rank);
            return;
        }

        m_RankText.gameObject.SetActive(false);
        for (int i = 0; i < m_RankImageList.Length; ++i)
        {
            m_RankImageList[i].gameObject.SetActive(false);
        }

        // Ranks above m_MaxRankValue show as text, ranks from 4 up to that limit as digit images,
        // and ranks 1 to 3 as one special sprite each.
        if (rank > m_MaxRankValue)
        {
            m_RankText.gameObject.SetActive(true);
            m_RankText.text = rank.ToString();
        }
        else if (rank > 3 && rank <= m_MaxRankValue)
        {
            for (int i = 0;i < GetCount(rank); i++)
            {
                m_RankImageList[i].gameObject.SetActive(true);
                // Image i shows the digit at place 10^i, so image 0 holds the ones digit. For rank
                // 42, i = 0 gives 42 % 10 = 2, and i = 1 gives (int)(4.2 % 10) = 4.
                m_RankImageList[i].sprite = m_NumArr[(int)((rank / System.Math.Pow(10, i)) % 10)];
                m_RankImageList[i].SetNativeSize();
            }
        }
        else
        {
            m_RankImageList[0].gameObject.SetActive(true);
            m_RankImageList[0].sprite = m_SpecialNumArr[rank - 1];
            m_RankImageList[0].SetNativeSize();
        }


    }

    /// <summary>
    /// Counts decimal digits by dividing by 10 until the quotient is 0: 42 gives 2, 999 gives 3,
    /// and 0 still gives 1.
    /// </summary>
    int GetCount(int data)
    {
        int count = 1;
        while ((data = data / 10) != 0)
        {
            count++;
        }

        return count;
    }


    void Awake()
    {
        for (int i = 0; i < m_RankImageList.Length; ++i)
        {
            m_MaxRankValue += 9 * System.Math.Pow(10, i);
        }
    }
}
