using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the animation clips loaded for a place until that place releases them.
/// </summary>
public static class AnimationLoader
{
    private static readonly Dictionary<string, List<Object>> s_GroupAni = new Dictionary<string, List<Object>>();

    /// <summary>
    /// Keeps a loaded clip in its group ("WaitRoom", "MoMoMall", "Exhibition").
    /// </summary>
    public static void KeepAni(string group, Object clip)
    {
        List<Object> clips;
        if (!s_GroupAni.TryGetValue(group, out clips))
        {
            clips = new List<Object>();
            s_GroupAni[group] = clips;
        }
        clips.Add(clip);
    }

    public static void ReleaseWaitRoomAni()
    {
        s_GroupAni.Remove("WaitRoom");
    }

    public static void ReleaseMoMoMallAni()
    {
        s_GroupAni.Remove("MoMoMall");
    }

    public static void ReleaseExhibitionAni()
    {
        s_GroupAni.Remove("Exhibition");
    }
}
