using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mark panel of a free room: the local player's total mark.
/// </summary>
public class MarkPanelBasic : MonoBehaviour
{
    [SerializeField]
    private Text m_Mark;

    public void RefreshBasicMark(Dictionary<ulong, int> roundMarks)
    {
        int mark;
        roundMarks.TryGetValue(GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId, out mark);
        m_Mark.text = mark.ToString();
    }
}
