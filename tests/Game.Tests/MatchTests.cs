/*
 * Runs the Osu tutorial match from a stage script in a standalone room and steps frames to set
 * match times. It checks notes, grades, combo, dance clips, the show time banner and camera, and
 * each way out of the match. StartTutorial writes the song and dance data, builds the scene,
 * registers the window that RegisterTutorialWindow assembles, opens it, and stores the window and
 * the start time. RunTo then measures match time from that start. A separate test drives
 * TimeEventQueue directly, draining it the way the match does in a frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 10: the Osu tutorial match, from its window's start to its end, skip or quit.
/// </summary>
public class MatchTests : IDisposable
{
    TestEnv m_Env = new TestEnv();
    NoviceTeachOsu m_Window;
    /// <summary>
    /// Time.time when the match audio appeared; RunTo measures match time from it.
    /// </summary>
    float m_fStart;

    public void Dispose()
    {
        m_Env.Dispose();
    }

    /// <summary>
    /// A UI child with a RectTransform under the given parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// Adds T to a new prefab asset and gives it one Text child per named field, assigned to that
    /// field.
    /// </summary>
    static T Panel<T>(string name, params string[] texts) where T : Component
    {
        GameObject prefab = Ui.Asset(name);
        T panel = prefab.AddComponent<T>();
        foreach (string text in texts)
            Ui.Set(panel, text, Child(prefab, text).AddComponent<Text>());
        return panel;
    }

    /// <summary>
    /// The tutorial window as its prefab holds it, registered for UIManager.
    /// </summary>
    static void RegisterTutorialWindow()
    {
        GameObject root = new GameObject("UI_NoviceTeach", typeof(RectTransform));
        // Registered under "UI/" plus the window id, the path the show call loads.
        StandIn.RegisterResource("UI/" + EWndID.UI_NoviceTeach, root);
        root.AddComponent<Canvas>();
        NoviceTeachOsu window = root.AddComponent<NoviceTeachOsu>();

        foreach (string name in new[] { "m_MatchBasicRoot", "m_MarkBasicRoot", "m_MarkExtraRoot", "m_OsuElemRoot", "m_OsuRankRoot", "m_OsuElemCache", "m_OsuRankCache" })
            Ui.Set(window, name, Child(root, name).transform);
        Ui.Set(window, "m_MatchBasicPreb", Panel<MatchBasicInfo>("MatchBasic", "m_MusicName", "m_SingerName", "m_BPM", "m_Time", "m_Section").gameObject);
        Ui.Set(window, "m_MarkBasicPreb", Panel<MarkPanelBasic>("MarkBasic", "m_Mark").gameObject);
        Ui.Set(window, "m_MarkExtraPreb", Panel<MarkPanelExtra>("MarkExtra", "m_Combo", "m_ContinuousPerfect").gameObject);
        Ui.Set(window, "m_SikpBtn", Child(root, "SkipBtn").transform);
        Ui.Set(window, "m_WaittingTip", Child(root, "WaittingTip"));
        Ui.Set(window, "m_ShowTimeClip", AudioClip.Create("ShowTime", 1000, 1, 1000, false));
        GameObject showTime = Child(root, "ShowTime");
        Ui.Set(window, "m_ShowTime", showTime.AddComponent<Image>());
        showTime.SetActive(false);
        Ui.Set(window, "m_FingerImg", Child(root, "Finger").AddComponent<Image>());
        GameObject prompt = Child(root, "Prompt");
        Ui.Set(window, "m_OsuMatchPrompt", prompt.AddComponent<OsuMatchPrompt>());
        prompt.SetActive(false);

        // One note prefab per EOsuOperator value. The MultiClick slot gets the OsuElemMultiClick
        // subclass and an extra circle.
        var elems = new GameObject[(int)EOsuOperator.Max];
        for (int i = 0; i < elems.Length; i++)
        {
            elems[i] = Ui.Asset("Elem" + i);
            OsuMatchElement elem = i == (int)EOsuOperator.MultiClick ? elems[i].AddComponent<OsuElemMultiClick>() : elems[i].AddComponent<OsuMatchElement>();
            Ui.Set(elem, "m_ElemOpType", (EOsuOperator)i);
            Ui.Set(elem, "m_BasicCircle", Child(elems[i], "Circle").AddComponent<OsuElemCircle>());
            if (i == (int)EOsuOperator.MultiClick)
                Ui.Set(elem, "m_ExtraCircle", Child(elems[i], "ExtraCircle"));
        }
        Ui.Set(window, "m_OsuElemPreb", elems);

        // One rank prefab per rank value, each tagged with its own rank.
        var ranks = new GameObject[(int)EMatchBeatRank.MATCHBEATRANK_LIMIT];
        for (int i = 0; i < ranks.Length; i++)
        {
            ranks[i] = Ui.Asset("Rank" + i);
            Ui.Set(ranks[i].AddComponent<OsuRankElem>(), "m_OsuRankType", (EMatchBeatRank)i);
        }
        Ui.Set(window, "m_OsuRankPreb", ranks);
    }

    /// <summary>
    /// The tutorial in its standalone room: the song, its dance and stage, the main player, the scene, the window.
    /// Returns once the match has started.
    /// </summary>
    void StartTutorial(string stage)
    {
        m_Env.StartGameAsPlayer(7, "Sex", ((int)ESex.Male).ToString());
        m_Env.WriteStaticData(new List<StaticData.MusicInfo> { Ui.Row<StaticData.MusicInfo>("Id", 1, "MusicName", "Song", "SongerName", "Singer", "SongResName", "song1") });
        StandIn.RegisterResource("Music/song1", AudioClip.Create("song1", 8000, 1, 1000, false));
        // Both dance lines name move1, which resolves to the 2 s clip registered below.
        StandIn.RegisterResource("Dance/song1", new TextAsset("Boy move1 1 0.5\nGirl move1 1 0.5\n"));
        StandIn.RegisterResource("DanceAni/move1", new AnimationClip { name = "move1", length = 2f });

        GameObject scene = new GameObject("Scene");
        Ui.Set(scene.AddComponent<MSceneBehaviour>(), "m_SceneCameraCtrl", scene.AddComponent<SceneCameraControl>());
        GlobalDefine.s_CurPlayerLocation = EPlayerLocation.NOVICETEACH;
        PCommonLogic.PlatformID = EPID.Internal;
        // The stage script is passed as text, and musicId 1 ties the room to the song row above.
        WaitRoomLogic.waitRoomlogic.EnterStandaloneRoom(new DanceSceneMutableInfo { musicId = 1, mode = EDanceMode.Bubble }, stage);
        RegisterTutorialWindow();

        // The window is registered before it is shown, so the sync show can load it.
        UIManager.ShowUISync(EWndID.UI_NoviceTeach, null);
        // The match counts as started once its audio source exists.
        Assert.True(TestEnv.RunFramesUntil(() => BgMusicManager.Instance.MatchAudioSource != null));
        // The opened window is the match control the match publishes.
        m_Window = (NoviceTeachOsu)MatchControlBase.matchacontrol;
        m_fStart = Time.time;
        Assert.Equal(EUIState.Show, m_Window.UIState);
    }

    void RunTo(float fMatchTime)
    {
        // Runs whole frames until the elapsed time reaches the target. The 0.001 s margin keeps
        // float error from costing an extra frame.
        while (Time.time - m_fStart < fMatchTime - 0.001f)
            StandIn.RunFrame();
    }

    OsuMatchElement[] OpenNotes()
    {
        // The open notes are the note elements under their root.
        return Ui.Get<Transform>(m_Window, "m_OsuElemRoot").GetComponentsInChildren<OsuMatchElement>();
    }

    EMatchBeatRank[] ShownRanks()
    {
        // Rank pop-ups currently under their root, in child order.
        return Ui.Get<Transform>(m_Window, "m_OsuRankRoot").GetComponentsInChildren<OsuRankElem>().Select(r => r.OsuRankType).ToArray();
    }

    string Text<T>(string panelField, string textField)
    {
        // Reads a text field of a panel held in a window field; field names are used as they
        // stand.
        return Ui.Get<Text>(Ui.Get<T>(m_Window, panelField), textField).text;
    }

    string DanceAni()
    {
        // Name of the clip the main player is playing.
        return GamePlayer.MainPlayer.GetComponent<Animation>().playingClipName;
    }

    [Fact]
    public void TutorialMatchPlaysGradesAndLeavesTheRoom()
    {
        // The section is queued 1.5 rounds (3 s) early, at -1: due at once, and the events after it still fire.
        StartTutorial("BPM 120\nBeatD 4\nDance 0.5\nOperator 1 OneClick\nOperator 3 OneClick\nOperator 4.6 OneClick\nSection 2\nShowTimeBegin 4.6\nShowTimeEnd 5.5\n");
        // The script's BPM line reaches the basic info panel.
        Assert.Equal("120", Text<MatchBasicInfo>("m_MatchBasic", "m_BPM"));
        Assert.Equal("Song", Text<MatchBasicInfo>("m_MatchBasic", "m_MusicName"));
        Assert.True(Ui.Get<RectTransform>(m_Window, "m_SikpBtn").gameObject.activeSelf);

        RunTo(0.9f);
        // The section counter reads 1/1 before the first note shows.
        Assert.Equal("1/1", Text<MatchBasicInfo>("m_MatchBasic", "m_Section"));
        Assert.Empty(OpenNotes());
        RunTo(1.05f);
        // The first note opens just after 1 s, about 1 s before it falls due at 2 s.
        Assert.Single(OpenNotes());

        RunTo(1.5f);
        // The clip from the Dance line is playing.
        Assert.Equal("move1", DanceAni());

        // Pressed as its circle closes: Perfect.
        RunTo(2f);
        OpenNotes()[0].OnPointerDown(null);
        // A single Perfect pop-up shows, and the combo counts one.
        Assert.Equal(new[] { EMatchBeatRank.MATCHBEATRANK_PERFECT }, ShownRanks());
        Assert.Equal("1", Text<MarkPanelExtra>("m_MarkExtera", "m_Combo"));
        RunTo(2.6f);
        // By 2.6 s the dancer is back to standing and the pop-up is gone.
        Assert.Equal("DanceStand", DanceAni());
        Assert.Empty(ShownRanks());

        // The second note is never pressed: missed once its window has passed.
        RunTo(3.05f);
        Assert.Single(OpenNotes());
        RunTo(4.5f);
        // The note closes, a Miss shows and the combo resets to 0.
        Assert.Empty(OpenNotes());
        Assert.Equal(new[] { EMatchBeatRank.MATCHBEATRANK_MISS }, ShownRanks());
        Assert.Equal("0", Text<MarkPanelExtra>("m_MarkExtera", "m_Combo"));

        RunTo(4.7f);
        Image showTime = Ui.Get<Image>(m_Window, "m_ShowTime");
        // Show time, begun by the script, shows the banner and puts the camera in ShowTime.
        Assert.True(showTime.gameObject.activeSelf);
        Assert.Equal(ESceneCameraState.ShowTime, MSceneBehaviour.Current.SceneCameraCtrl.State);

        // The third note is hit, yet its round is graded by its worst beat, the miss: the dancer misses.
        RunTo(5.6f);
        OpenNotes()[0].OnPointerDown(null);
        RunTo(6.3f);
        Assert.Equal("DanceMiss", DanceAni());
        // Once show time ends, the camera returns to Random.
        Assert.Equal(ESceneCameraState.Random, MSceneBehaviour.Current.SceneCameraCtrl.State);

        // The show time banner fades out over 3 s, then hides with its alpha restored.
        RunTo(7.7f);
        Assert.False(showTime.gameObject.activeSelf);
        Assert.Equal(1f, showTime.color.a);

        RunTo(8.1f);
        // By 8.1 s the match has ended on its own: the control and audio are gone, and the room
        // has left standalone for the lobby.
        Assert.Null(MatchControlBase.matchacontrol);
        Assert.Null(BgMusicManager.Instance.MatchAudioSource);
        Assert.False(WaitRoomLogic.waitRoomlogic.IsStandalone);
        Assert.Equal(EPlayerLocation.DANCELOBBY, GlobalDefine.s_CurPlayerLocation);
    }

    [Fact]
    public void EventsDueInOneFrameFireInTimeOrder()
    {
        var queue = new TimeEventQueue();
        var fired = new List<string>();
        // Enqueued out of order, with c and d at the same time.
        foreach (var e in new[] { Tuple.Create(0.3f, "c"), Tuple.Create(0.1f, "a"), Tuple.Create(0.3f, "d"), Tuple.Create(0.2f, "b"), Tuple.Create(0.9f, "later") })
        {
            var element = new TimeEventElement(e.Item1, ev => fired.Add((string)ev.EventParam[0]));
            element.PushParam(e.Item2);
            queue.Enqueue(element);
        }

        // As MatchControlBase.UpdateMatchEvent drains it in a frame at 0.35 s.
        while (-1 != queue.NextEventTime() && 0.35f >= queue.NextEventTime())
        {
            // Each handler receives its own element and reads the parameter pushed on it.
            TimeEventElement element = queue.Dequeue();
            element.EventHandler(element);
        }

        // Drained in time order, with equal times in enqueue order; 0.9 stays queued.
        Assert.Equal(new[] { "a", "b", "c", "d" }, fired);
        Assert.Equal(0.9f, queue.NextEventTime());
        queue.Dequeue();
        // -1 means the queue is empty.
        Assert.Equal(-1, queue.NextEventTime());
        // Dequeue on an empty queue returns null.
        Assert.Null(queue.Dequeue());
    }

    [Fact]
    public void SkipEndsTheMatchAndLeavesTheRoom()
    {
        StartTutorial("BPM 120\nBeatD 4\nOperator 3 OneClick\n");
        RunTo(0.5f);
        // A round mark from the server reaches the mark panel.
        m_Env.Server.PushToAll(new SyncRoundMarkNtf { id = 7, mark = 300 });
        // The pushed mark reaches the basic mark panel.
        Assert.True(TestEnv.RunFramesUntil(() => Text<MarkPanelBasic>("m_MarkBasic", "m_Mark") == "300"));
        // Skip ends the match at once, with no confirm box.
        m_Window.OnClickSkip();
        Assert.Null(MatchControlBase.matchacontrol);
        Assert.Equal(EPlayerLocation.DANCELOBBY, GlobalDefine.s_CurPlayerLocation);
        // Frames after the end run with no match control.
        StandIn.RunFrames(5);
    }

    [Fact]
    public void QuitAsksThenLeavesTheRoom()
    {
        StartTutorial("BPM 120\nBeatD 4\nOperator 3 OneClick\n");
        m_Window.OnQuitClick();
        CommonUI.Instance.TipsBox.OnClickNo();
        StandIn.RunFrame();
        // No keeps the match running.
        Assert.NotNull(MatchControlBase.matchacontrol);

        m_Window.OnQuitClick();
        CommonUI.Instance.TipsBox.OnClickYes();
        // Yes ends the match at once and leaves standalone.
        Assert.Null(MatchControlBase.matchacontrol);
        Assert.False(WaitRoomLogic.waitRoomlogic.IsStandalone);
    }

    [Fact]
    public void LongPressCountsItsMidChecksAndEndRank()
    {
        // Two long presses, due at 2 s and 5 s, each to be held for 1 s.
        StartTutorial("BPM 120\nBeatD 4\nOperator 1 LongPress 1\nOperator 4 LongPress 1\n");

        // Held from on time to on time: the press, three mid checks and the end, all Perfect.
        RunTo(2f);
        OpenNotes()[0].OnPointerDown(null);
        RunTo(3f);
        OpenNotes()[0].OnPointerUp(null);
        // Combo and continuous perfect both count five.
        Assert.Equal("5", Text<MarkPanelExtra>("m_MarkExtera", "m_Combo"));
        Assert.Equal("5", Text<MarkPanelExtra>("m_MarkExtera", "m_ContinuousPerfect"));

        // Let go half way: the end is missed, which ends the combo.
        RunTo(5f);
        OpenNotes()[0].OnPointerDown(null);
        RunTo(5.5f);
        OpenNotes()[0].OnPointerUp(null);
        // The release closes the note.
        Assert.Empty(OpenNotes());
        Assert.Equal("0", Text<MarkPanelExtra>("m_MarkExtera", "m_Combo"));
        Assert.Contains(EMatchBeatRank.MATCHBEATRANK_MISS, ShownRanks());
    }
}
