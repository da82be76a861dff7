/*
 * Drives GuildBattleLogic through TestEnv for two paths: server pushes for guild war notices and
 * replies, and the scene change into the war map and back to the world. The first test checks
 * which pushes update logic state, which reach the UI as L2U events, and which end as an error tip
 * whose text comes from the SystemTips table. The second checks that entering shows the loading
 * screen, loads GVG and shows the war window with the given data, and that finishing a location
 * link to the world loads NewWorldMap with the world window.
 */
using System;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;
using Xunit;

public class GuildBattleTests : IDisposable
{
    /// <summary>
    /// Released in Dispose, so scenes, objects and listeners from one test do not reach the next.
    /// </summary>
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    /// <summary>
    /// The same minimal window type serves as both the war and world prefabs, and it keeps whatever
    /// data PrepareToShow receives so the test can compare it.
    /// </summary>
    class WarWindow : UIWindow
    {
        public object Data;

        protected override void PrepareToShow(object uiData)
        {
            Data = uiData;
        }
    }

    [Fact]
    public void NoticesAndRepliesUpdateStateReachTheUiOrShowTheErrorTip()
    {
        // The tip row is keyed by the error's name, so this Text is what the error reply must
        // display.
        m_Env.WriteStaticData(new List<SystemTipsEntry> { Ui.Row<SystemTipsEntry>("Key", "War_EnrollClosed", "Text", "Enrollment closed") });
        m_Env.StartGameAsPlayer(1);
        var mainNtfs = new List<DanceGroupWarMainUIStateNtf>();
        var enrollRsps = new List<DanceGroupWarOpenEnrollUIRsp>();
        var settingRsps = new List<DanceGroupWarSettingRsp>();
        // Each listener appends the events it receives, so the list counts show exactly what
        // reached the UI.
        EventManager.AddL2UEventListener<DanceGroupWarMainUIStateNtf>("L2U_GuildBattle_WarMainUIStateNtf", mainNtfs.Add);
        EventManager.AddL2UEventListener<DanceGroupWarOpenEnrollUIRsp>("L2U_GuildBattle_WarOpenEnrollUIRsp", enrollRsps.Add);
        EventManager.AddL2UEventListener<DanceGroupWarSettingRsp>("L2U_GuildBattle_WarSettingRsp", settingRsps.Add);

        // State notice: counts clamped at zero, icons by id and by name (the last stage of a name wins).
        m_Env.Server.PushToAll(new DanceGroupWarMainUIStateNtf
        {
            myTotalChallengeTimes = 3,
            myChallengeTimes = 5,
            stages = new List<DanceGroupWarStage>
            {
                new DanceGroupWarStage { stageId = 1, stageName = "Hall", stageResourceName = "icon_1" },
                new DanceGroupWarStage { stageId = 2, stageName = "Hall", stageResourceName = "icon_2" },
            },
        });
        // A reply passed to the UI: enrollment closed still opens the enroll window.
        m_Env.Server.PushToAll(new DanceGroupWarOpenEnrollUIRsp { errCode = Error.ErrorID.War_EnrollClosed });
        // An error reply: a tip with the error's text, and no event.
        m_Env.Server.PushToAll(new DanceGroupWarSettingRsp { errCode = Error.ErrorID.War_EnrollClosed });

        // Waits for the error tip from the last push; the state assertions below rely on the
        // earlier pushes having been handled by then.
        Assert.True(TestEnv.RunFramesUntil(() => CommonUI.Instance.TipsBox.Content != null));
        Assert.Equal(3, GuildBattleLogic.Instance.TotalChallengeTimes);
        // 3 total with 5 already used would give -2 left, and the clamp turns that into 0.
        Assert.Equal(0, GuildBattleLogic.Instance.LeftChallengeTimes);
        Assert.Equal("icon_1", GuildBattleLogic.Instance.GetStageIconNameByStageId(1));
        // Both stages are named Hall, so the lookup by name returns the later stage's icon_2.
        Assert.Equal("icon_2", GuildBattleLogic.Instance.GetStageIconNameByStageName("Hall"));
        // An unknown stage id yields an empty string rather than null.
        Assert.Equal(string.Empty, GuildBattleLogic.Instance.GetStageIconNameByStageId(3));
        Assert.Single(mainNtfs);
        Assert.Equal(Error.ErrorID.War_EnrollClosed, Assert.Single(enrollRsps).errCode);
        // The setting reply carries an error, so it shows the tip and raises no event.
        Assert.Empty(settingRsps);
        Assert.Equal("Enrollment closed", CommonUI.Instance.TipsBox.Content.Content);
    }

    [Fact]
    public void WarSceneLoadsWithItsWindowAndTheWayBackLoadsTheWorld()
    {
        GamePlayer player = m_Env.StartGameAsPlayer(1);
        var battleWindow = new GameObject("UI_GuildBattle").AddComponent<WarWindow>();
        var worldWindow = new GameObject("UI_World").AddComponent<WarWindow>();
        StandIn.RegisterResource("UI/UI_GuildBattle", battleWindow.gameObject);
        StandIn.RegisterResource("UI/UI_World", worldWindow.gameObject);
        StandIn.RegisterScene("GVG", () => new GameObject("GVG").AddComponent<MSceneBehaviour>());
        WorldScene world = null;
        StandIn.RegisterScene("NewWorldMap", () => world = new GameObject("NewWorldMap", typeof(MSceneBehaviour)).AddComponent<WorldScene>());
        // The player sits under a UIRoot object here, so the test can see that entering the war
        // scene detaches it.
        player.transform.SetParent(new GameObject("UIRoot").transform);
        var uiData = new object();

        // The loading screen shows during this call, and the scene itself loads over the following
        // frames.
        GuildBattleLogic.Instance.EnterGBScene(uiData);

        Assert.True(SceneLoadingControl.IsShowing);
        Assert.True(TestEnv.RunFramesUntil(() => !SceneLoadingControl.IsShowing));
        Assert.Equal("GVG", MSceneBehaviour.Current.name);
        Assert.Null(player.transform.parent);
        var shown = (WarWindow)UnityEngine.Object.FindObjectOfType<WarWindow>();
        // The window receives the exact object passed to EnterGBScene.
        Assert.Same(uiData, shown.Data);
        Assert.Equal(EUIState.Show, shown.UIState);

        // A pending link to WORLD is what LocationLinkToWorld completes, and IsLinking turning
        // false marks it done.
        FriendLogic.Instance.LocationLinkData.IsLinking = true;
        FriendLogic.Instance.LocationLinkData.LinkLocation = EPlayerLocation.WORLD;
        GuildBattleLogic.Instance.LocationLinkToWorld();

        Assert.True(TestEnv.RunFramesUntil(() => !FriendLogic.Instance.LocationLinkData.IsLinking));
        Assert.Equal(EPlayerLocation.WORLD, GlobalDefine.s_CurPlayerLocation);
        Assert.Same(world, MSceneBehaviour.Current.GetComponent<WorldScene>());
        // A positive refresh time shows that the loaded world scene has started its building
        // refresh.
        Assert.True(world.BuildingRefreshTime > 0);
        // Unity's overloaded == reports a destroyed object as null, so the war window has been
        // destroyed by leaving the scene.
        Assert.True(shown == null);
        // The only WarWindow left is the world window.
        Assert.Equal(EWndID.UI_World, UnityEngine.Object.FindObjectOfType<WarWindow>().WndID);
    }
}
