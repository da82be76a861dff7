/*
 * Drives the two guild boss selection panels shown inside a GBossBox parent. GBossSelectView shows
 * the selected boss's egg, star count, dance mode, difficulty stars and the costs of changing it,
 * and refreshes the select-phase countdown every frame. Its change buttons ask the server to
 * reroll either the egg or the mode. GBossUnSelectView shows an intro text and asks the server to
 * select everything. Both panels need RegisterParent called first, because countdown, close and
 * intro actions all go through the parent.
 */
using Protocols;
using UnityEngine;
using UnityEngine.UI;

#region GBossSelectView

public class GBossSelectView : MonoBehaviour
{
    [SerializeField] Image m_EggImg;
    [SerializeField] Sprite[] m_EggSprites;
    [SerializeField] GameObject[] m_EggStar;
    [SerializeField] Text m_EggName;
    [SerializeField] Text m_CountDownText;
    [SerializeField] Text m_BossDescText;
    [SerializeField] Text m_DanceModeText;
    [SerializeField] Image[] m_DifficultyStarImgs;
    [SerializeField] Text m_ChangeEggCostText;
    [SerializeField] Text m_ChangeModCostText;
    [SerializeField] GBossRandomMusic m_RandomMusic;

    GBossBox m_Parent;

    /// <summary>
    /// Runs every frame while active and dereferences m_Parent, so RegisterParent must have been
    /// called before the object is enabled.
    /// </summary>
    void Update()
    {
        m_CountDownText.text = SystemTips.GetTipsContent("Gboss_SelectView_01") + m_Parent.GetLeftTime(GuildBossLogic.Instance.GuildBossPhaseNtf.SelectEndTime);
    }

    public void RegisterParent(GBossBox parent)
    {
        m_Parent = parent;
    }

    public void ShowView(GuildBossSelectBossOpenUiRsp rsp)
    {
        ShowView(rsp.Boss);
    }

    /// <summary>
    /// The boss appearance comes from GuildBossLogic's BossConf, while the dance mode and
    /// difficulty come from bossInfo. If BossConf is null, the egg section keeps its previous
    /// contents.
    /// </summary>
    public void ShowView(BossInfo bossInfo)
    {
        m_CountDownText.text = SystemTips.GetTipsContent("Gboss_SelectView_01") + " " + m_Parent.GetLeftTime(GuildBossLogic.Instance.GuildBossPhaseNtf.SelectEndTime);

        var bossConf = GuildBossLogic.Instance.BossConf;
        if(bossConf != null)
        {
            // Shows the first Star objects. With Star = 3 and 5 objects, indices 0 to 2 are
            // active.
            for (int i = 0; i < m_EggStar.Length; i++)
            {
                m_EggStar[i].SetActive(i < bossConf.Star);
            }
            // Egg values 1 to 5 map to sprites 0 to 4. Any other value leaves the previous name
            // and sprite in place.
            switch(bossConf.Egg)
            {
                case 1: m_EggName.text = SystemTips.GetTipsContent("Gboss_SelectView_02"); m_EggImg.sprite = m_EggSprites[0]; break;
                case 2: m_EggName.text = SystemTips.GetTipsContent("Gboss_SelectView_03"); m_EggImg.sprite = m_EggSprites[1]; break;
                case 3: m_EggName.text = SystemTips.GetTipsContent("Gboss_SelectView_04"); m_EggImg.sprite = m_EggSprites[2]; break;
                case 4: m_EggName.text = SystemTips.GetTipsContent("Gboss_SelectView_05"); m_EggImg.sprite = m_EggSprites[3]; break;
                case 5: m_EggName.text = SystemTips.GetTipsContent("Gboss_SelectView_06"); m_EggImg.sprite = m_EggSprites[4]; break;
            }
            m_EggImg.SetNativeSize();
            m_BossDescText.text = SystemTips.GetTipsContent("Gboss_SelectView_07") + " " + bossConf.Star + " " + SystemTips.GetTipsContent("Gboss_SelectView_08");
            m_RandomMusic.SetMusicDifficulty(bossConf.Star);
        }

        // Unlisted dance modes leave the previous mode text unchanged.
        switch (bossInfo.Mod)
        {
            case Protocols.EDanceMode.Karaoke: m_DanceModeText.text = SystemTips.GetTipsContent("Gboss_FightView_03"); break;
            case Protocols.EDanceMode.Audition: m_DanceModeText.text = SystemTips.GetTipsContent("Gboss_FightView_04"); break;
            case Protocols.EDanceMode.Bubble: m_DanceModeText.text = SystemTips.GetTipsContent("Gboss_FightView_05"); break;
            case Protocols.EDanceMode.Beatup: m_DanceModeText.text = SystemTips.GetTipsContent("Gboss_FightView_06"); break;
        }

        for (int i = 0; i < m_DifficultyStarImgs.Length; i++)
        {
            // The enum value is used directly as a star count, so Difficulty 2 lights the first
            // two images.
            m_DifficultyStarImgs[i].gameObject.SetActive(i < (int)bossInfo.Difficulty);
        }

        // Costs are updated only when a select-phase config exists. Otherwise the cost texts keep
        // their last values.
        var selectPhaseConf = GuildBossLogic.Instance.GetGuildBossSelectPhaseConf();
        if (selectPhaseConf != null)
        {
            SetChangeCost(0, selectPhaseConf.SelectBossCostGuildResNum, 0, selectPhaseConf.SelectModCostGuildResNum);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Passing true closes the whole parent box, and passing false hides only this panel.
    /// </summary>
    public void HideView(bool bCloseParent)
    {
        gameObject.SetActive(false);
        if(bCloseParent)
            m_Parent.HideView();

    }

    /// <summary>
    /// Only the two amounts are shown, and the item IDs are accepted but not used. The appended
    /// suffix closes a color rich-text tag, so the tip text has to open one.
    /// </summary>
    void SetChangeCost(int changeEggCostItemId, int changeEggCostItemNum, int changeModCostItemId, int changeModCostItemNum)
    {
        m_ChangeEggCostText.text = SystemTips.GetTipsContent("Gboss_SelectView_09") + changeEggCostItemNum + "</color>）";
        m_ChangeModCostText.text = SystemTips.GetTipsContent("Gboss_SelectView_09") + changeModCostItemNum + "</color>）";
    }

    /// <summary>
    /// A flag of 0 rerolls the egg, and any other value rerolls the dance mode.
    /// </summary>
    public void OnClickChangeBtn(int flag)
    {
        NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_SELECT_BOSS_RSP);
        var req = new GuildBossSelectBossReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        req.Select = flag == 0 ? SelectBossActor.SelectEgg : SelectBossActor.SelectMod;
        ClientNet.SendMessage(req);
    }

    public void OnClickCloseBtn()
    {
        HideView(true);
    }

    public void OnClickTipsBtn()
    {
        m_Parent.ShowSystemIntro(SystemTips.GetIntroContent("GuildBoss_UnSelectView"));
    }
}

#endregion

#region GBossUnSelectView

/// <summary>
/// Shown instead of GBossSelectView when no boss has been selected yet. It offers a single action
/// that requests a full selection.
/// </summary>
public class GBossUnSelectView : MonoBehaviour
{
    [SerializeField] Text m_TipsText;

    GBossBox m_Parent;

    public void RegisterParent(GBossBox parent)
    {
        m_Parent = parent;
    }

    public void ShowView()
    {
        m_TipsText.text = SystemTips.GetIntroContent("GuildBoss_UnSelectView");
        gameObject.SetActive(true);
    }

    public void HideView(bool bCloseParent)
    {
        gameObject.SetActive(false);
        if(bCloseParent)
            m_Parent.HideView();
    }

    /// <summary>
    /// SelectBossActor.All asks for the egg and the mode together. The result arrives with the same
    /// response ID that the change buttons wait on.
    /// </summary>
    public void OnClickSelectBtn()
    {
        var req = new GuildBossSelectBossReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        req.Select = SelectBossActor.All;
        ClientNet.SendMessage(req);
        NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_SELECT_BOSS_RSP);
    }

    public void OnClickCloseBtn()
    {
        HideView(true);
    }
}

#endregion
