/*
 * Holds the player's on/off settings in a map keyed by setting type and applies each change to the
 * running game as soon as it is stored. Both update methods write the map and then call
 * ApplyPlayerSetting for every entry, even when the value has not changed.
 */
using System.Collections.Generic;
using Protocols;

public class PlayerSettingsData
{
	private readonly Dictionary<EPlayerSettingType, bool> m_SettingsDict;

	public PlayerSettingsData()
	{
		m_SettingsDict = new Dictionary<EPlayerSettingType, bool>();
	}

	public bool GetPlayerSettingsByType(EPlayerSettingType switchType)
	{
		// A setting never stored reads as off.
		return m_SettingsDict.ContainsKey(switchType) && m_SettingsDict[switchType];
	}

	public void UpdatePlayerSettingsByType(EPlayerSettingType switchType, bool isOn)
	{
		if (m_SettingsDict.ContainsKey(switchType))
		{
			m_SettingsDict[switchType] = isOn;
		}
		else
		{
			m_SettingsDict.Add(switchType, isOn);
		}
		ApplyPlayerSetting(switchType, isOn);
	}

	public void UpdatePlayerSettings(Dictionary<byte, byte> dict)
	{
		if (dict != null)
		{
			foreach (var pair in dict)
			{
				EPlayerSettingType switchType = (EPlayerSettingType)pair.Key;
				// Any nonzero byte counts as on, so 2 gives true and only 0 gives false.
				bool isOn = pair.Value != 0;
				if (m_SettingsDict.ContainsKey(switchType))
				{
					m_SettingsDict[switchType] = isOn;
				}
				else
				{
					m_SettingsDict.Add(switchType, isOn);
				}
				ApplyPlayerSetting(switchType, isOn);
			}
		}
	}

    /// <summary>
    /// Empties the map without calling ApplyPlayerSetting, so game state set earlier stays as it
    /// was.
    /// </summary>
    public void ClearData()
    {
        m_SettingsDict.Clear();
    }

	private void ApplyPlayerSetting(EPlayerSettingType settingType, bool isOn)
	{
		switch (settingType)
		{
			case EPlayerSettingType.BackgroundMusic:
				BgMusicManager.Instance.EnableBgMusic = isOn;
				break;
			case EPlayerSettingType.ClothSpecialEffects:
			    // With no current scene the effect layer change is skipped, and only the stored
			    // value changes.
			    if (MSceneBehaviour.Current != null)
			    {
			        MSceneBehaviour.Current.ChangeCameraMask(new[] {EGameLayer.Player_Effect}, isOn);
			    }
				break;
			case EPlayerSettingType.StrangerInvite:
                CommonUI.Instance.BeInvitedSceneView.HideAll();
				break;
			case EPlayerSettingType.ApplyForCouple:
				CommonUI.Instance.ExpressLoveControl.HideAll();
				break;
			case EPlayerSettingType.GameSound:
				break;
			case EPlayerSettingType.CloseScene:
				break;
			case EPlayerSettingType.DancePerspective:
				break;
			case EPlayerSettingType.AutoReady:
				break;
			case EPlayerSettingType.MusicVideo:
				break;
			default:
				break;
		}
	}
}
