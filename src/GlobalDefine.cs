using UnityEngine;

/// <summary>
/// Game-wide settings and state.
/// </summary>
public static class GlobalDefine
{
    /// <summary>
    /// Where the local settings files (PlayerSetting.ini) live.
    /// </summary>
    public static string s_ConfDir
    {
        get { return Application.persistentDataPath; }
    }

    /// <summary>
    /// The male body scale (PlayerBody.s_BoyScale).
    /// </summary>
    public static float s_RoleManScale = 1.086f;

    public static EPlayerLocation s_CurPlayerLocation = EPlayerLocation.WORLD;
}
