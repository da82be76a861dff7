using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mark panel of a guild boss stage: the boss's health and the dancer's mark.
/// </summary>
public class GuildBossPanel : MonoBehaviour
{
    [SerializeField]
    private Text m_BossBlood;
    [SerializeField]
    private Text m_Mark;

    public void InitBossPanel()
    {
        m_BossBlood.text = GBossStageLogic.Instance.GBossBloodValue.ToString();
    }

    public void RefreshBasicMark(Dictionary<ulong, int> roundMarks)
    {
        int mark;
        roundMarks.TryGetValue(GBossStageLogic.Instance.DancePlayer.PlayerStageInfo.playerId, out mark);
        m_Mark.text = mark.ToString();
    }
}
