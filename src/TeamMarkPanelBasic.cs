using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mark panel of a team room: each team's total and the local player's own mark.
/// </summary>
public class TeamMarkPanelBasic : MonoBehaviour
{
    [SerializeField]
    private Text m_Team1Mark;
    [SerializeField]
    private Text m_Team2Mark;
    [SerializeField]
    private Text m_Mark;

    public void RefreshTeamMark(Dictionary<TeamId, int> teamMarks, Dictionary<ulong, int> roundMarks)
    {
        int mark;
        teamMarks.TryGetValue(TeamId.Team1, out mark);
        m_Team1Mark.text = mark.ToString();
        teamMarks.TryGetValue(TeamId.Team2, out mark);
        m_Team2Mark.text = mark.ToString();
        roundMarks.TryGetValue(GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId, out mark);
        m_Mark.text = mark.ToString();
    }
}
