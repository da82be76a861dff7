/*
 * Drives the guild boss map, the boss select box and the boss stage through the game's own logic
 * against a server state object, with windows put together in code field by field. The constructor
 * writes the static data rows the windows read, starts the server and seeds each stage's health,
 * so every test starts from stages at 0%, 40% and 100%. Each test first calls StartGame, directly
 * or through OpenMap, which registers the window assets and scenes and logs in. It then calls the
 * windows' click handlers and waits frames for the server's replies with TestEnv.RunFramesUntil.
 * Private Text fields are read by name through TextOf and Ui.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Protocols;
using StaticData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The guild boss map (job 13) and stage (job 11) against the server stand-in, on windows built as their prefabs.
/// </summary>
public class GuildBossTests : IDisposable
{
    /// <summary>
    /// The main player's role id; the leave test pushes RoleId + 1 to mean some other player.
    /// </summary>
    const ulong RoleId = 7;

    TestEnv m_Env = new TestEnv();
    /// <summary>
    /// The server's guild boss state, fetched once from the running server. Tests change health,
    /// phase, counts and scene on it, and the client sees the change on its next request or poll.
    /// </summary>
    GuildBossState m_State;

    public GuildBossTests()
    {
        // Gives the left-times label its prefix, so three fight times show as "Left:3".
        m_Env.WriteStaticData(new List<SystemTipsEntry> { Ui.Row<SystemTipsEntry>("Key", "Gboss_Control_01", "Text", "Left:") });
        // Boss conf rows by id. The stage shows the first row's name, and a reroll in the select
        // box moves the logic to id 2.
        m_Env.WriteStaticData(new List<GuildBossBossRewardConf>
        {
            Ui.Row<GuildBossBossRewardConf>("Id", 1, "Name", "Fire Boss", "Star", 2, "Egg", 1, "Sex", ESex.Male),
            Ui.Row<GuildBossBossRewardConf>("Id", 2, "Name", "Metal Boss", "Star", 3, "Egg", 2, "Sex", ESex.Female),
        });
        // Two buy rows, each costing 10 of money type 1. One buy from the starting 100 leaves 90,
        // and two leave 80.
        m_Env.WriteStaticData(new List<GuildBossBuyFightTimesConf>
        {
            Ui.Row<GuildBossBuyFightTimesConf>("Id", 1, "CostMoneyType", 1, "CoustMoneyNum", 10),
            Ui.Row<GuildBossBuyFightTimesConf>("Id", 2, "CostMoneyType", 1, "CoustMoneyNum", 10),
        });
        m_Env.WriteStaticData(new List<MusicInfo> { Ui.Row<MusicInfo>("Id", 1, "SongResName", "song") });
        // Gives resource id 1, the money type the buy rows charge, a row of its own.
        m_Env.WriteStaticData(new List<SpecialItemResStaticData> { Ui.Row<SpecialItemResStaticData>("Id", 1, "Res", "G") });
        // The server starts only after all static data is written. Its state object is kept so
        // that later edits reach the server.
        m_State = m_Env.StartServer().GetState<GuildBossState>();
        // Keys are stage ids 1 to 3, and the map lists its stage items in that order, so items[1]
        // is stage 2 at 40%.
        m_State.LeftBloodPers = new Dictionary<int, float> { { 1, 0f }, { 2, 40f }, { 3, 100f } };
    }

    public void Dispose()
    {
        // Each test gets its own TestEnv, built with the instance and released here.
        m_Env.Dispose();
    }

    [Fact]
    public void MenuButtonOpensTheMapWhereAFightTimeIsBoughtAndAStageOpened()
    {
        GuildBossControl map = OpenMap();

        var items = map.GetComponentsInChildren<GBossMapStageItem>();
        // One item per stage, with health shown as a whole percent.
        Assert.Equal(new[] { "0%", "40%", "100%" }, Array.ConvertAll(items, i => TextOf(i, "m_BossBloodText")));
        Assert.Equal("Fire Boss", TextOf(items[0], "m_BossName"));
        Assert.Equal("Left:3", TextOf(map, "m_LeftTimes"));

        // Adding opens a confirm box, and Yes sends the buy. The label rises only once the reply
        // has come, hence the frame wait.
        map.OnClickAddBtn();
        CommonUI.Instance.TipsBox.OnClickYes();
        Assert.True(TestEnv.RunFramesUntil(() => TextOf(map, "m_LeftTimes") == "Left:4"));
        // The starting 100 less one row's cost of 10.
        Assert.Equal(90, ItemBagLogic.Instance.GetResCount(1));

        // Opens stage 2, whose fight view reads its 40% from the same health table.
        items[1].OnClickBtn();
        GBossFightView fight = null;
        Assert.True(TestEnv.RunFramesUntil(() => (fight = map.GetComponentInChildren<GBossFightView>()) != null));
        Assert.Equal("40%", TextOf(fight, "m_BossBloodText"));

        // The map polls the health every 10 s; the items and the open stage follow.
        m_State.LeftBloodPers[2] = 10f;
        // 15 is the wait limit here, more than the poll interval, so a poll can come round.
        Assert.True(TestEnv.RunFramesUntil(() => TextOf(fight, "m_BossBloodText") == "10%", 15));
        // The list item updates from the same poll, not only the open stage.
        Assert.Equal("10%", TextOf(items[1], "m_BossBloodText"));
    }

    [Fact]
    public void SelectBoxPicksTheBossAndARerollShowsTheNextEgg()
    {
        // With no boss selected, the box opens on its unselect view rather than the select view.
        m_State.BossSelected = false;
        StartGame(GuildBossPhase.SelectBoss);
        GBossBox box = BossBox();
        var select = Ui.Get<GBossSelectView>(box, "m_SelectView");
        var unselect = Ui.Get<GBossUnSelectView>(box, "m_UnSelectView");

        // The select phase's menu button shows the box's unselect view.
        MenuButton(GuildBossPhase.SelectBoss).OnClick();
        Assert.True(TestEnv.RunFramesUntil(() => unselect.gameObject.activeSelf));

        unselect.OnClickSelectBtn();
        Assert.True(TestEnv.RunFramesUntil(() => select.gameObject.activeSelf));
        // No tips row is written for this key, so the label holds the key as it stands.
        Assert.Equal("Gboss_SelectView_02", TextOf(select, "m_EggName"));

        // Rerolls the egg. The reply sets the logic's boss to id 2 and moves the name key on,
        // while the unselect view stays hidden.
        select.OnClickChangeBtn(0);
        Assert.True(TestEnv.RunFramesUntil(() => TextOf(select, "m_EggName") == "Gboss_SelectView_03"));
        Assert.Equal(2, GuildBossLogic.Instance.BossId);
        Assert.False(unselect.gameObject.activeSelf);
    }

    [Fact]
    public void ChallengeLoadsTheStageWithTheBossAndModeWindowAndLeavingReturnsToTheMap()
    {
        GuildBossControl map = OpenMap();
        // Opens the fight view of stage 2 on the map.
        GBossFightView fight = GuildBossReportTests.OpenStage(map, 2);

        fight.OnClickChallengeBtn();
        // Both conditions are needed: the location and boss data are checked only once the load
        // screen has gone.
        Assert.True(TestEnv.RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<ModeWindow>() != null && !SceneLoadingControl.IsShowing));
        GBossStageLogic stage = GBossStageLogic.Instance;
        Assert.Equal(EPlayerLocation.GUILDBOSSSTAGE, GlobalDefine.s_CurPlayerLocation);
        Assert.Equal("Circus", MSceneBehaviour.Current.name);
        // The boss is built as a player with the largest role id, which cannot match the main
        // player's 7.
        Assert.Equal(ulong.MaxValue, stage.BossPlayer.PlayerAttr.AttrData.RoleId);
        Assert.Equal("Fire Boss", stage.BossPlayer.PlayerAttr.AttrData.Name);
        Assert.Same(GamePlayer.MainPlayer, stage.DancePlayer.Player);
        // The stage mode is Audition, which is why StartGame registers the UI_AuditionMode window.
        Assert.Equal(EDanceMode.Audition, stage.SceneBriefInfo.mode);
        // Entering the stage spends one fight time on the server.
        Assert.Equal(1, m_State.AlreayUseFightTimes);

        // The match window's boss panel, as it fills it on prepare: the stage's 40% left.
        var panel = new GameObject("BossPanel").AddComponent<GuildBossPanel>();
        // The panel's blood text is wired by hand before InitBossPanel fills it.
        Ui.Set(panel, "m_BossBlood", Ui.Child<Text>(panel.gameObject, "Blood"));
        panel.InitBossPanel();
        // Shown as the bare percent, without the % sign the map uses.
        Assert.Equal("40", TextOf(panel, "m_BossBlood"));

        // Ready: the song starts; its end brings the challenge result.
        bool started = false;
        GuildBossChallengeResultNtf result = null;
        // The listeners are added before the state requests, so neither event can be missed.
        EventManager.AddU2UEventListener("U2U_WaitingRoom_StartMatch", () => started = true);
        EventManager.AddL2UEventListener<GuildBossChallengeResultNtf>("L2U_GuildBossChallengeResultNTF", ntf => result = ntf);
        // ToStart asks to start. The reply moves the dance player to Start and raises the match
        // start event.
        SceneLogic.Instance.PlayerChangeStateInSceneReq(EDanceScenePlayerState.ToStart);
        Assert.True(TestEnv.RunFramesUntil(() => started));
        Assert.Equal(EDanceScenePlayerState.Start, stage.DancePlayer.PlayerStageInfo.state);
        // ToEnd ends the song, which brings the challenge result notice.
        SceneLogic.Instance.PlayerChangeStateInSceneReq(EDanceScenePlayerState.ToEnd);
        Assert.True(TestEnv.RunFramesUntil(() => result != null));

        // The leave reply takes the player back to the lobby and loads the map scene again.
        SceneLogic.Instance.PlayerLeaveSceneReq(false);
        Assert.True(TestEnv.RunFramesUntil(() => (map = UnityEngine.Object.FindObjectOfType<GuildBossControl>()) != null
            && map.gameObject.activeSelf && !SceneLoadingControl.IsShowing));
        Assert.Equal(EPlayerLocation.GUILDBOSSLOBBY, GlobalDefine.s_CurPlayerLocation);
        Assert.Equal("NewWorldMap", MSceneBehaviour.Current.name);
        // The three fight times of the first test, less the one spent here.
        Assert.Equal("Left:2", TextOf(map, "m_LeftTimes"));

        // A background with no scene of its own: the stage loads all the same, in the current scene.
        m_State.Scene = (EDanceScene)99;
        // Scene 99 has no registered scene, so the stage loads without changing
        // MSceneBehaviour.Current.
        GuildBossReportTests.OpenStage(map, 2).OnClickChallengeBtn();
        Assert.True(TestEnv.RunFramesUntil(() => GlobalDefine.s_CurPlayerLocation == EPlayerLocation.GUILDBOSSSTAGE
            && UnityEngine.Object.FindObjectOfType<ModeWindow>() != null && !SceneLoadingControl.IsShowing));
        Assert.Equal("NewWorldMap", MSceneBehaviour.Current.name);
    }

    [Fact]
    public void BuyingAtTheCapOrWithoutMoneyOnlyTips()
    {
        // Caps buys at two, so the last click in this test is refused on the client.
        m_State.MaxBuyFightTimes = 2;
        GuildBossControl map = OpenMap();

        // The player's CurrencyG is short: the client refuses before asking.
        m_Env.Server.PushToAll(new PlayerAttrNtf { attrs = { { "CurrencyG", "5" } } });
        // Waits until the pushed attribute lands before clicking; otherwise the check would still
        // see 100.
        Assert.True(TestEnv.RunFramesUntil(() => GamePlayer.MainPlayer.PlayerAttr.AttrData.CurrencyG == 5));
        map.OnClickAddBtn();
        CommonUI.Instance.TipsBox.OnClickYes();
        // A cost of 10 is above 5, so only a bubble tip shows and no request is sent.
        Assert.Equal("Gboss_Control_03", CommonUI.Instance.BubbleTips.LastText);

        // The client's CurrencyG is enough but the server's is short: its refusal is a tip and the count stays.
        m_Env.Server.PushToAll(new PlayerAttrNtf { attrs = { { "CurrencyG", "100" } } });
        Assert.True(TestEnv.RunFramesUntil(() => GamePlayer.MainPlayer.PlayerAttr.AttrData.CurrencyG == 100));
        // Only the server's copy changes. The client still sees 100 and sends the buy.
        m_Env.Server.GetState<PlayerState>().Attrs["CurrencyG"] = "5";
        map.OnClickAddBtn();
        CommonUI.Instance.TipsBox.OnClickYes();
        // The server's refusal comes back as a tips box, not a bubble.
        Assert.True(TestEnv.RunFramesUntil(() => CommonUI.Instance.TipsBox.Content.Content == "GuildBoss_MoneyNotEnough"));
        // A refused buy leaves the bought count at 0.
        Assert.Equal(0, GuildBossLogic.Instance.AlreayBuyFightTimes);

        m_Env.Server.GetState<PlayerState>().Attrs["CurrencyG"] = "100";
        // Two paid buys bring the count to the cap of 2, and each is waited on before the next.
        for (int i = 1; i <= 2; i++)
        {
            map.OnClickAddBtn();
            CommonUI.Instance.TipsBox.OnClickYes();
            // The lambda captures i and is run within the same pass, so each wait checks that
            // pass's count.
            Assert.True(TestEnv.RunFramesUntil(() => GuildBossLogic.Instance.AlreayBuyFightTimes == i));
        }

        // At the cap no box opens.
        map.OnClickAddBtn();
        Assert.Equal("Gboss_Control_02", CommonUI.Instance.BubbleTips.LastText);
        // 100 less two buys of 10.
        Assert.Equal(80, ItemBagLogic.Instance.GetResCount(1));
        // Three free times plus two bought.
        Assert.Equal("Left:5", TextOf(map, "m_LeftTimes"));
    }

    [Fact]
    public void StageIgnoresAJoinWithoutSceneAndAnotherPlayersLeave()
    {
        // With no fight times left, the server answers the join without a scene.
        m_State.FeeFightTimes = 0;
        GuildBossControl map = OpenMap();
        GBossFightView fight = GuildBossReportTests.OpenStage(map, 1);

        // No fight time left: the join reply brings no scene, and the player stays on the map without an error.
        var errors = new StringWriter();
        // Console.Error is swapped for a writer so any logged error can be checked. It is restored
        // in finally so a failed wait cannot leave it redirected for later tests.
        TextWriter stderr = Console.Error;
        Console.SetError(errors);
        try
        {
            fight.OnClickChallengeBtn();
            Assert.True(TestEnv.RunFramesUntil(() => !NetWaitControl.IsWaiting));
            // The extra frames give a late error time to be written.
            StandIn.RunFrames(5);
        }
        finally
        {
            Console.SetError(stderr);
        }
        Assert.Equal(string.Empty, errors.ToString());
        Assert.Equal(EPlayerLocation.GUILDBOSSLOBBY, GlobalDefine.s_CurPlayerLocation);
        Assert.True(map.gameObject.activeSelf);

        // Another player leaving does not take this one back.
        GlobalDefine.s_CurPlayerLocation = EPlayerLocation.GUILDBOSSSTAGE;
        // RoleId + 1 is not the main player, so the stage must not be left.
        m_Env.Server.PushToAll(new PlayerLeaveSceneNtf { playerId = RoleId + 1 });
        StandIn.RunFrames(20);
        Assert.Equal(EPlayerLocation.GUILDBOSSSTAGE, GlobalDefine.s_CurPlayerLocation);
        // No request was sent, so no net wait is pending.
        Assert.False(NetWaitControl.IsWaiting);
    }

    // ---- The game started as the host starts it, with the windows and scenes as their assets hold them ----

    /// <summary>
    /// A mode window stands in for the match windows, which are not what these tests look at.
    /// </summary>
    class ModeWindow : UIWindow
    {
    }

    /// <summary>
    /// Registers every window and scene the tests can reach and then logs in with DanceGroupId 1
    /// and a starting CurrencyG of 100. It must run before any menu button is clicked.
    /// </summary>
    void StartGame(GuildBossPhase phase)
    {
        // The phase is set on the server before login, so the logic reads it at start.
        m_State.Phase = phase;
        GuildBossReportTests.RegisterMapWindow();
        GameObject mode = Ui.Asset("UI_AuditionMode");
        // The window component is added to the asset before it is registered, so the loaded mode
        // window carries a UIWindow.
        mode.AddComponent<ModeWindow>();
        StandIn.RegisterResource("UI/UI_AuditionMode", mode);
        StandIn.RegisterScene("Circus", () => Scene("Circus"));
        // The world map scene also carries a WorldScene, unlike the stage scene.
        StandIn.RegisterScene("NewWorldMap", () => Scene("NewWorldMap").gameObject.AddComponent<WorldScene>());
        m_Env.StartGameAsPlayer(RoleId, "DanceGroupId", "1", "CurrencyG", "100");
        // Returns only once the client logic holds the phase.
        Assert.True(TestEnv.RunFramesUntil(() => GuildBossLogic.Instance.State == phase));
    }

    GuildBossControl OpenMap()
    {
        StartGame(GuildBossPhase.Start);
        // A fresh button for the start phase; its click opens the map.
        MenuButton(GuildBossPhase.Start).OnClick();
        GuildBossControl map = null;
        // The map must be both found and active, since its object can exist before it is shown.
        Assert.True(TestEnv.RunFramesUntil(() => (map = UnityEngine.Object.FindObjectOfType<GuildBossControl>()) != null && map.gameObject.activeSelf));
        return map;
    }

    static GuildBossMenuButton MenuButton(GuildBossPhase phase)
    {
        // Built with a RectTransform and its m_Text wired, as the button's fields need.
        var button = new GameObject("MenuButton", typeof(RectTransform)).AddComponent<GuildBossMenuButton>();
        Ui.Set(button, "m_Text", Ui.Child<Text>(button.gameObject, "Text"));
        // The phase the button acts for, set on each call.
        button.GuildBossState = phase;
        return button;
    }

    static MSceneBehaviour Scene(string name)
    {
        var scene = new GameObject(name).AddComponent<MSceneBehaviour>();
        Ui.Set(scene, "m_SceneCamera", new GameObject("Camera").AddComponent<Camera>());
        // Two stage points, the dancer's first and the boss's second.
        Ui.Set(scene, "m_GuildBossStagePoints", new[] { new GameObject("Dancer").transform, new GameObject("Boss").transform });
        return scene;
    }

    /// <summary>
    /// The box as the world window holds it, with its two views hidden.
    /// </summary>
    static GBossBox BossBox()
    {
        GameObject root = new GameObject("Box");
        // The root stays inactive while fields are set, so Unity holds off Awake and OnEnable of
        // the box and views until it is activated at the end.
        root.SetActive(false);
        var box = root.AddComponent<GBossBox>();

        GameObject selectGo = Ui.Child<RectTransform>(root, "Select").gameObject;
        var select = selectGo.AddComponent<GBossSelectView>();
        foreach (string text in new[] { "m_EggName", "m_CountDownText", "m_BossDescText", "m_DanceModeText", "m_ChangeEggCostText", "m_ChangeModCostText" })
        {
            Ui.Set(select, text, Ui.Child<Text>(selectGo, text));
        }
        Ui.Set(select, "m_EggImg", Ui.Child<Image>(selectGo, "Egg"));
        // Five empty sprite slots.
        Ui.Set(select, "m_EggSprites", new Sprite[5]);
        Ui.Set(select, "m_EggStar", new[] { Ui.Child<RectTransform>(selectGo, "Star1").gameObject, Ui.Child<RectTransform>(selectGo, "Star2").gameObject });
        Ui.Set(select, "m_DifficultyStarImgs", new[] { Ui.Child<Image>(selectGo, "D1") });
        var music = Ui.Child<GBossRandomMusic>(selectGo, "Music");
        Ui.Set(music, "m_DifficultyStars", new GameObject[0]);
        Ui.Set(select, "m_RandomMusic", music);
        // Both views start hidden; the menu button and the select flow show them.
        selectGo.SetActive(false);

        GameObject unselectGo = Ui.Child<RectTransform>(root, "UnSelect").gameObject;
        var unselect = unselectGo.AddComponent<GBossUnSelectView>();
        Ui.Set(unselect, "m_TipsText", Ui.Child<Text>(unselectGo, "Tips"));
        unselectGo.SetActive(false);

        Ui.Set(box, "m_SelectView", select);
        Ui.Set(box, "m_UnSelectView", unselect);
        // Activated last, once the box holds both views.
        root.SetActive(true);
        return box;
    }

    // ---- helpers ----

    static string TextOf(object owner, string field)
    {
        // Reads a private Text field by name and returns its current text.
        return Ui.Get<Text>(owner, field).text;
    }
}
