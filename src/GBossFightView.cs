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
    [SerializeField]
    private GBossKilledBossRewardInfo m_KilledBossRewardInfo;

    private GuildBossControl m_Parent;
    private int m_StageId;

    void OnEnable()
    {
        EventManager.AddL2UEventListener<GuildBossPlayerOpenStageRewardRsp>("L2U_GuildBoss_PlayerOpenStageRewardRsp", OnHandleOpenStageRewardRsp);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener<GuildBossPlayerOpenStageRewardRsp>("L2U_GuildBoss_PlayerOpenStageRewardRsp", OnHandleOpenStageRewardRsp);
    }

    /// <summary>
    /// The stage's reward panel; its reward can be claimed once the stage's boss is killed.
    /// </summary>
    void OnHandleOpenStageRewardRsp(GuildBossPlayerOpenStageRewardRsp rsp)
    {
        m_KilledBossRewardInfo.ShowView(GuildBossLogic.Instance.BossConf.Name, rsp, m_Parent.GetLeftBloodPerByStageId(rsp.StageId) <= 0f);
    }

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
        // The stage match's boss panel shows this stage and its health left.
        GBossStageLogic.Instance.StageId = m_StageId;
        GBossStageLogic.Instance.GBossBloodValue = (int)m_Parent.GetLeftBloodPerByStageId(m_StageId);
        NetWaitControl.StartWaiting(ProtoID.CMD_SCENE_PLAYER_JOIN_SCENE_RSP);
        GuildBossChallengeReq req = new GuildBossChallengeReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        req.StageId = m_StageId;
        ClientNet.SendMessage(req);
    }

    public void OnClickRewardBtn()
    {
        NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_STAGE_REWARD_RSP);
        GuildBossPlayerOpenStageRewardReq req = new GuildBossPlayerOpenStageRewardReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        req.StageId = m_StageId;
        ClientNet.SendMessage(req);
    }
}
