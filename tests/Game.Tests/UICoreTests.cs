using System;
using System.Collections;
using System.Collections.Generic;
using StaticData;
using UnityEngine;
using Xunit;

public class UICoreTests : IDisposable
{
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    class TestWindow : UIWindow
    {
        public static TestWindow s_Last;
        public List<string> Calls = new List<string>();
        public bool LoadOnReady;

        protected override void OnDoAwake() { s_Last = this; Calls = new List<string> { "Awake" }; }
        protected override void PrepareToShow(object uiData) { Calls.Add("Prepare:" + uiData); }
        protected override void AlreadyHide() { Calls.Add("Hide"); }

        protected override void ReadyToShow(object uiData)
        {
            Calls.Add("Ready");
            if (LoadOnReady)
            {
                ChangeUIState(EUIState.Loading);
            }
        }
    }

    static void Register(EWndID id, bool loadOnReady)
    {
        GameObject prefab = new GameObject(id.ToString());
        StandIn.RegisterResource("UI/" + id, prefab);
        prefab.AddComponent<Canvas>();
        prefab.AddComponent<TestWindow>().LoadOnReady = loadOnReady;
    }

    [Fact]
    public void LoadingWindowStaysHiddenUntilReadyThenShows()
    {
        Register(EWndID.UI_Summarize, true);

        IEnumerator itor = UIManager.ShowUIAsync(EWndID.UI_Summarize, "ntf");
        Assert.True(itor.MoveNext());
        TestWindow window = TestWindow.s_Last;
        Assert.Equal(EUIState.Loading, window.UIState);
        Assert.False(window.gameObject.activeSelf);

        window.ChangeUIState(EUIState.Ready);
        Assert.False(itor.MoveNext());
        Assert.Equal(EUIState.Show, window.UIState);
        Assert.True(window.gameObject.activeSelf);
        Assert.Equal(EWndID.UI_Summarize, window.WndID);
        Assert.Equal(new[] { "Awake", "Prepare:ntf", "Ready" }, window.Calls);
    }

    [Fact]
    public void ShowUISyncHidesTheWindowItIsOpenedFrom()
    {
        Register(EWndID.UI_World, false);
        Register(EWndID.UI_GuildLobby, false);
        UIManager.ShowUISync(EWndID.UI_World, null);
        TestWindow world = TestWindow.s_Last;

        UIManager.ShowUISync(EWndID.UI_GuildLobby, null, EWndID.UI_World);

        Assert.Equal(EUIState.Show, TestWindow.s_Last.UIState);
        Assert.Equal(EUIState.AlreadyHide, world.UIState);
        Assert.Equal("Hide", world.Calls[world.Calls.Count - 1]);
    }

    [Fact]
    public void TipsBoxButtonsCallTheirOwnCallbacks()
    {
        TipsBoxControl box = CommonUI.Instance.TipsBox;
        int yes = 0, no = 0;
        box.ShowYesNoTipsBox(new TipsBoxContent("quit?", string.Empty), () => yes++, () => no++);
        Assert.True(box.gameObject.activeSelf);
        box.OnClickNo();
        Assert.Equal(0, yes);
        Assert.Equal(1, no);
        Assert.False(box.gameObject.activeSelf);

        box.ShowYesNoTipsBox(new TipsBoxContent("quit?", string.Empty), () => yes++);
        box.OnClickYes();
        box.ShowOKTipsBox(new TipsBoxContent("ok", string.Empty), null);
        box.OnClickOK();
        Assert.Equal(1, yes);
        Assert.Equal(1, no);
    }

    [Fact]
    public void SystemTipsFillsArgumentsAndFallsBackToTheKey()
    {
        m_Env.WriteStaticData(new List<SystemTipsEntry> { Ui.Row<SystemTipsEntry>("Key", "GuildBoss_CheckBuyTimes", "Text", "Pay {0} ({1} left, {0})?") });

        Assert.Equal("Pay 50G (2 left, 50G)?", SystemTips.GetTipsContent("GuildBoss_CheckBuyTimes", new string[] { "50G", "2" }));
        Assert.Equal("All_Easy", SystemTips.GetTipsContent("All_Easy"));
    }
}
