using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The local player's combo and run of Perfects.
/// </summary>
public class MarkPanelExtra : MonoBehaviour
{
    [SerializeField]
    private Text m_Combo;
    [SerializeField]
    private Text m_ContinuousPerfect;

    public void RefreshMarkExtra(int nComboCount, int nContinuousPCount)
    {
        m_Combo.text = nComboCount.ToString();
        m_ContinuousPerfect.text = nContinuousPCount.ToString();
    }
}
