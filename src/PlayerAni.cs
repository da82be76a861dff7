using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's animation component (GamePlayer.RoleAni).
/// </summary>
public class PlayerAni : MonoBehaviour
{
    // 舞蹈房间的动作: 男女各自的舞步(按歌曲准备)
    public static List<DanceState> s_BoyDanceStates = new List<DanceState>();
    public static List<DanceState> s_GirlDanceStates = new List<DanceState>();
    // 舞蹈房间的站立和失误动作: 男站立, 男失误, 女站立, 女失误
    private static readonly string[] s_DanceExtraAniNames = { "BoyDanceStand", "BoyDanceMiss", "GirlDanceStand", "GirlDanceMiss" };
    private static AnimationClip[] s_DanceExtraClips = new AnimationClip[4];

    private Animation m_Animation;
    private float m_fDanceEndTime = 0f;

    /// <summary>
    /// True while a dance move plays, until its exit time.
    /// </summary>
    public bool IsDancing { get { return Time.time < m_fDanceEndTime; } }

    void Awake()
    {
        m_Animation = gameObject.AddComponent<Animation>();
    }

    /// <summary>
    /// Reads the song's dance ("Dance/" + songResName, one move a line: "Boy|Girl clip position exitTime") and
    /// loads each move's clip ("DanceAni/" + clip).
    /// </summary>
    public static void PrepareDanceRoomAni(string songResName)
    {
        s_BoyDanceStates.Clear();
        s_GirlDanceStates.Clear();
        TextAsset dance = Resources.Load<TextAsset>("Dance/" + songResName);
        string[] lines = dance.text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string[] words = lines[i].Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 4)
                continue;

            AnimationClip clip = Resources.Load<AnimationClip>("DanceAni/" + words[1]);
            DanceState state = new DanceState(clip, float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
            if (words[0] == "Boy")
                s_BoyDanceStates.Add(state);
            else
                s_GirlDanceStates.Add(state);
        }
    }

    /// <summary>
    /// Loads the dance room's stand and miss clips ("DanceAni/BoyDanceStand" ...), one a step.
    /// </summary>
    public static IEnumerator LoadTeamDanceExtraAni()
    {
        for (int i = 0; i < s_DanceExtraAniNames.Length; i++)
        {
            s_DanceExtraClips[i] = Resources.Load<AnimationClip>("DanceAni/" + s_DanceExtraAniNames[i]);
            yield return null;
        }
    }

    public void AttachDanceStandAni(bool isBoy)
    {
        m_Animation.AddClip(s_DanceExtraClips[isBoy ? 0 : 2], "DanceStand");
        m_Animation["DanceStand"].wrapMode = WrapMode.Loop;
        m_Animation.Play("DanceStand");
    }

    public void AddDanceMissAni(bool isBoy)
    {
        m_Animation.AddClip(s_DanceExtraClips[isBoy ? 1 : 3], "DanceMiss");
    }

    /// <summary>
    /// Plays a move of the dance: parameters move index, BPM, is boy, role id.
    /// </summary>
    public void OnPlayDanceAni(TimeEventElement eventEle)
    {
        int nIndex = (int)eventEle.EventParam[0];
        bool isBoy = (bool)eventEle.EventParam[2];
        DanceState state = (isBoy ? s_BoyDanceStates : s_GirlDanceStates)[nIndex];
        m_Animation.AddClip(state.Clip, state.Clip.name);
        m_Animation.CrossFade(state.Clip.name);
        m_fDanceEndTime = Time.time + state.Length * state.ExitTime;
    }

    public void PlayerJustStand()
    {
        m_fDanceEndTime = 0f;
        m_Animation.CrossFade("DanceStand");
    }

    public void PlayDanceMiss()
    {
        m_fDanceEndTime = 0f;
        m_Animation.CrossFade("DanceMiss");
    }

    public void UndoPlayDanceMiss()
    {
        m_Animation.CrossFade("DanceStand");
    }

    /// <summary>
    /// The try-on action for a body area (1 head, 2 upper body, 3 lower body, 4 back), then standing.
    /// </summary>
    public IEnumerator PlayTryOnAnimation(int id)
    {
        return PlayOnceThenStand("MoMoMall", "TryOn" + id);
    }

    /// <summary>
    /// A boutique suit's show action (1 to 4), then standing.
    /// </summary>
    public IEnumerator PlayExhibitionAnimation(int id)
    {
        return PlayOnceThenStand("Exhibition", "Exhibition" + id);
    }

    /// <summary>
    /// The idle action (a blink), then standing.
    /// </summary>
    public IEnumerator PlayStandAction()
    {
        return PlayOnceThenStand("MoMoMall", "StandAction");
    }

    public void Stop()
    {
        m_Animation.Stop();
    }

    private IEnumerator PlayOnceThenStand(string group, string aniName)
    {
        AnimationClip clip = LoadGroupAni(group, aniName);
        LoadGroupAni(group, "Stand");
        m_Animation["Stand"].wrapMode = WrapMode.Loop;

        m_Animation.CrossFade(aniName);
        float endTime = Time.time + clip.length;
        while (Time.time < endTime)
        {
            yield return null;
        }
        m_Animation.CrossFade("Stand");
    }

    /// <summary>
    /// Loads the clip once from group + "Ani/" + Boy|Girl + name; AnimationLoader keeps it until the group is released.
    /// </summary>
    private AnimationClip LoadGroupAni(string group, string aniName)
    {
        AnimationClip clip = m_Animation.GetClip(aniName);
        if (clip == null)
        {
            string sex = GetComponent<PlayerAttr>().AttrData.IsBoy() ? "Boy" : "Girl";
            clip = Resources.Load<AnimationClip>(group + "Ani/" + sex + aniName);
            AnimationLoader.KeepAni(group, clip);
            m_Animation.AddClip(clip, aniName);
        }
        return clip;
    }
}
