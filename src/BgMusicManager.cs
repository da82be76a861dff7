using UnityEngine;

/// <summary>
/// Plays the background music and mutes it, and the match music it is given, when the player turns music off.
/// </summary>
public class BgMusicManager
{
    private static BgMusicManager s_Instance;

    private AudioSource m_BgAudioSource;
    private AudioSource m_MatchAudioSource;
    private bool m_EnableBgMusic = true;

    public static BgMusicManager Instance
    {
        get { return s_Instance ?? (s_Instance = new BgMusicManager()); }
    }

    public bool EnableBgMusic
    {
        get { return m_EnableBgMusic; }
        set
        {
            m_EnableBgMusic = value;
            if (m_BgAudioSource != null)
            {
                m_BgAudioSource.mute = !value;
            }
            if (m_MatchAudioSource != null)
            {
                m_MatchAudioSource.mute = !value;
            }
        }
    }

    /// <summary>
    /// The source playing the match's song, while a match runs.
    /// </summary>
    public AudioSource MatchAudioSource
    {
        get { return m_MatchAudioSource; }
        set
        {
            m_MatchAudioSource = value;
            if (value != null)
            {
                value.mute = !m_EnableBgMusic;
            }
        }
    }

    /// <summary>
    /// Plays the clip at "Music/" + the type name.
    /// </summary>
    public void PlayBgMusic(EBgMusicType type)
    {
        if (m_BgAudioSource == null)
        {
            m_BgAudioSource = new GameObject("BgMusic").AddComponent<AudioSource>();
        }
        m_BgAudioSource.clip = Resources.Load<AudioClip>("Music/" + type);
        m_BgAudioSource.mute = !m_EnableBgMusic;
        m_BgAudioSource.Play();
    }
}
