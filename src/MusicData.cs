using StaticData;

/// <summary>
/// The songs (the MusicInfo table).
/// </summary>
public static class MusicData
{
    /// <summary>
    /// The song's row, or null.
    /// </summary>
    public static MusicInfo GetMusicInfoByID(int musicId)
    {
        return StaticDataVisitor.Instance.GetDataById<MusicInfo>(musicId);
    }

    /// <summary>
    /// Releases the song icons the song lists loaded. No song list is part of this client, so none are held.
    /// </summary>
    public static void RelaseMusicIcon()
    {
    }
}
