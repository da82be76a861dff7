/*
 * Shows the reward exchange panel from the open-reward response, where toggles choose what the
 * boss fragment info part shows; ShowView always starts on the first toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocols;

public class GuildBossMapExchangeView : MonoBehaviour 
{
	[SerializeField]
	private Toggle[] m_RewardGroupToggles;
	[SerializeField]
	private GBossPersonalRconInfo m_BossFragmentExchangeInfo;

	public void ShowView(GuildBossPlayerOpenRewardUiRsp rsp)
	{
		m_BossFragmentExchangeInfo.ShowView(rsp);
		for(int i = 0; i < m_RewardGroupToggles.Length; i++)
		{
			m_RewardGroupToggles[i].isOn = false;
		}
		m_RewardGroupToggles[0].isOn = true;
		gameObject.SetActive(true);
		gameObject.transform.SetAsLastSibling();
	}

	public void HideView()
	{
		m_BossFragmentExchangeInfo.HideView(true);
		gameObject.SetActive(false);
	}

	public void OnClickCloseBtn()
	{
		HideView();
	}

	public void OnToggleChange(Toggle toggle)
	{
		// Acts only on a toggle turning on: the first toggle calls HideView(false), the second
		// calls ShowView() without a response, and any other toggle does nothing.
		if(toggle.isOn)
		{
			if(toggle == m_RewardGroupToggles[0])
			{
				m_BossFragmentExchangeInfo.HideView(false);
			}
			else if(toggle == m_RewardGroupToggles[1])
			{
				m_BossFragmentExchangeInfo.ShowView();
			}
		}
	}
}
