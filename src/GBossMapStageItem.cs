/*
 * Draws one guild boss stage node in either map view or report view. It shows a difficulty sprite
 * chosen from the stage id and a health bar with text. The boss name and head come from the
 * current boss config. The beaten, fighting and weapon marks are toggled per view type. A click
 * asks the server to open that stage, using the id stored by the last ShowView.
 */
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public class GBossMapStageItem : MonoBehaviour
{
    [SerializeField]
    private EBossInfoType m_BossInfoType;
    [SerializeField]
    private Image m_BossHead;
    [SerializeField]
    private Sprite[] m_BossHeadSprites;
    [SerializeField]
    private Text m_BossName;
    [SerializeField]
    private Slider m_BossBlood;
    [SerializeField]
    private Text m_BossBloodText;
    [SerializeField]
    private Image m_BeatImg;
    [SerializeField]
    private Image m_DifficultImg;
    [SerializeField]
    private Sprite[] m_DifficultSprites;
    [SerializeField]
    private Image m_FightingImg;
    [SerializeField]
    private Image m_Weapon;

    private int m_StageId;

    public void ShowView(int stageId, float bloodPercent, int fightingStageId)
    {
        // 更换难度
        int difficultIdx = Mathf.Clamp(stageId - 1 , 0, m_DifficultSprites.Length - 1);
        m_DifficultImg.sprite = m_DifficultSprites[difficultIdx];
        m_DifficultImg.SetNativeSize();
        m_StageId = stageId;
        // bloodPercent runs from 0 to 100, and the slider takes 0 to 1.
        m_BossBlood.value = bloodPercent / 100.0f;
        switch (m_BossInfoType)
        {
            case EBossInfoType.MapView:
                m_BossBloodText.text = bloodPercent + "%";
                break;
            case EBossInfoType.ReportView:
                StaticData.GuildBossStageConf stageConfig = GuildBossLogic.Instance.GetBossStageConfByStageId(m_StageId);
                if (stageConfig != null)
                {
                    // Report view shows absolute health: Blood 2000 at 37.5 percent gives
                    // (int)750, so the text is "750/2000". A missing config leaves the previous
                    // text.
                    m_BossBloodText.text = (int)(stageConfig.Blood * bloodPercent / 100.0f) + "/" + stageConfig.Blood;
                }
                break;
        }
        StaticData.GuildBossBossRewardConf bossRewardConf = GuildBossLogic.Instance.BossConf;
        if (bossRewardConf != null)
        {
            m_BossName.text = bossRewardConf.Name;
            // Every five boss ids share one head sprite: ids 1-5 give index 0, ids 6-10 give index
            // 1, and the result is clamped to the array.
            int bossHeadIdx = Mathf.Clamp((GuildBossLogic.Instance.BossId - 1) / 5, 0, m_BossHeadSprites.Length - 1);
            m_BossHead.sprite = m_BossHeadSprites[bossHeadIdx];
        }
        // 击杀标记 (只有0%时才显示为击杀)
        if (m_BeatImg != null)
        {
            switch (m_BossInfoType)
            {
                case EBossInfoType.MapView:
                    // The beaten mark appears only in map view; every other view type hides it.
                    m_BeatImg.gameObject.SetActive(bloodPercent <= 0);
                    break;
                default:
                    m_BeatImg.gameObject.SetActive(false);
                    break;
            }
        }
        // 当前关卡标记
        if (m_FightingImg != null)
        {
            switch (m_BossInfoType)
            {
                case EBossInfoType.ReportView:
                    // In report view the fighting mark flags the node whose stage is being fought,
                    // while in map view that node gets the weapon mark below instead.
                    m_FightingImg.gameObject.SetActive(stageId == fightingStageId);
                    break;
                default:
                    m_FightingImg.gameObject.SetActive(false);
                    break;
            }
        }
        // 战士标记
        if (m_Weapon != null)
        {
            switch (m_BossInfoType)
            {
                case EBossInfoType.MapView:
                    m_Weapon.gameObject.SetActive(stageId == fightingStageId);
                    break;
                default:
                    m_Weapon.gameObject.SetActive(false);
                    break;
            }
        }
        gameObject.SetActive(true);
    }

    public void HideView()
    {
        gameObject.SetActive(false);
    }

    public void OnClickBtn()
    {
        // The stage id is the one stored by ShowView, so this must follow at least one ShowView
        // call.
        NetWaitControl.StartWaiting(ProtoID.CMD_GUILDBOSS_PLAYER_OPEN_BOSS_STAGE_RSP);
        GuildBossPlayerOpenBossStageUiReq req = new GuildBossPlayerOpenBossStageUiReq();
        req.RoleId = GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId;
        req.StageId = m_StageId;
        ClientNet.SendMessage(req);
    }
}
