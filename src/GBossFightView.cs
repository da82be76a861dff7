using Protocols;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One stage of the boss map opened: the boss, its health, and the button that challenges it.
/// </summary>
public class GBossFightView : MonoBehaviour
{
    [SerializeField]
    private Text m_BossName;
    [SerializeField]
    private Slider m_BossBlood;
    [SerializeField]
    private Text m_BossBloodText;

    private GuildBossControl m_Parent;
    private int m_StageId;

    public void RegisterParent(GuildBossControl parent)
    {
        m_Parent = parent;
    }

    public void ShowView(GuildBossPlayerOpenBossStageUiRsp rsp)
    {
        m_StageId = rsp.StageId;

        StaticData.GuildBossBossRewardConf bossConf = GuildBossLogic.Instance.BossConf;
        if (bossConf != null)
        {
            m_BossName.text = bossConf.Name;
        }
        RefreshBlood();
        gameObject.SetActive(true);
    }

    public void HideView()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Health comes from the map's last health list, in percent.
    /// </summary>
    public void RefreshBlood()
    {
        float bloodPercent = m_Parent.GetLeftBloodPerByStageId(m_StageId);
        m_BossBlood.value = bloodPercent / 100.0f;
        m_BossBloodText.text = bloodPercent + "%";
    }

    /// <summary>
    /// The server answers with the stage's join reply, then its prepare-start notice.
    /// </summary>
    public void OnClickChallengeBtn()
    {
        NetWaitControl.StartWaiting(ProtoID.CMD_SCENE_PLAYER_JOIN_SCENE_RSP);
        GuildBossChallengeReq req = new GuildBossChallengeReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        req.StageId = m_StageId;
        ClientNet.SendMessage(req);
    }

    public void OnClickCloseBtn()
    {
        HideView();
    }
}
