/*
 * Tests the guild boss map window: per-stage report lines and damage ranking, personal scout
 * rewards, and the panel for a killed stage's rewards, all driven through GuildBossControl against
 * the GuildBossState held by the test server. OpenMap writes the static tables, seeds one fixed
 * server scenario, registers the window that RegisterMapWindow builds, logs in, and opens the map
 * through the same event the menu broadcasts. The other helpers open sub-views by calling click
 * handlers and then poll with RunFramesUntil, because replies arrive over later frames. The prefab
 * builders fill each component's fields by name through Ui.Set, from children named after those
 * fields, so these strings must match the components' field names.
 */
using System;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 14: the guild boss reports, ranking and rewards, from the map window against the server stand-in.
/// </summary>
public class GuildBossReportTests : IDisposable
{
    /// <summary>
    /// Rankings are seeded with this role, so the view's own damage, rate and rank texts describe
    /// this player.
    /// </summary>
    const ulong MyRoleId = 7;

    /// <summary>
    /// Released in Dispose along with the server, scenes and windows it created.
    /// </summary>
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    /// <summary>
    /// The inspector's binding of a toggle to its view's OnToggleChange(Toggle).
    /// </summary>
    class ToggleBinding : MonoBehaviour
    {
        /// <summary>
        /// The view whose OnToggleChange is called, looked up by name at call time.
        /// </summary>
        public MonoBehaviour View;
        public Toggle Toggle;

        public void OnValueChanged(bool isOn)
        {
            // The toggle itself is passed, so the view can tell which stage toggle changed.
            View.GetType().GetMethod("OnToggleChange").Invoke(View, new object[] { Toggle });
        }
    }

    [Fact]
    public void ReportsAndRankingShowPerStageAndRewardsAreClaimed()
    {
        // Every test begins with the same seeded scenario from OpenMap.
        GuildBossControl map = OpenMap();

        // The report opens on the fighting stage (2); its toggle for stage 1 asks for stage 1.
        GBossReportView view = OpenReport(map);
        // In stage 2's ranking this role is second, with 400 against 600, so a rank text of 2
        // shows that stage 2's data has arrived.
        Assert.True(TestEnv.RunFramesUntil(() => TextOf(view, "m_DamageRankText") == "2"));
        Assert.Equal(new[] { "Ann dealt 600 to Boss S2" }, Lines(view));
        // Damages appear in rank order, one per ranking row.
        Assert.Equal(new[] { "600", "400" }, Damages(view));
        // The rate text is this role's DamageRate of 40 with a percent sign.
        Assert.Equal("40%", TextOf(view, "m_DamageRateText"));

        // Setting isOn raises onValueChanged, which reaches the view through ToggleBinding and
        // asks for stage 1.
        Ui.Get<Toggle[]>(view, "m_Toggles")[0].isOn = true;
        Assert.True(TestEnv.RunFramesUntil(() => TextOf(view, "m_DamageRankText") == "1"));
        // Lines are newest first: the kill report was seeded after the damage report, so it is
        // listed above it.
        Assert.Equal(new[] { "Boss S1 killed by Me", "Me dealt 1000 to Boss S1" }, Lines(view));
        Assert.Equal(new[] { "1000" }, Damages(view));
        // Stage 1 has 0 percent left of its Blood of 1000, so the boss info reads 0/1000.
        Assert.Equal("0/1000", TextOf(Ui.Get<GBossMapStageItem>(view, "m_BossInfo"), "m_BossBloodText"));

        // Scout rewards: 150 exp reaches the first (100), not the second (200); the first is claimed.
        GBossPersonalRconRewardElem[] elems = OpenScoutRewards(map);
        // 150 scout exp reaches the threshold of 100 but not 200, so only the first button offers
        // a claim.
        Assert.Equal(new[] { "Get", "Not yet" }, Array.ConvertAll(elems, elem => TextOf(elem, "m_RewardBtnText")));
        Assert.False(Ui.Get<Button>(elems[1], "m_GetRewardButton").interactable);
        elems[0].OnClickReceiveBtn();
        Assert.True(TestEnv.RunFramesUntil(() => TextOf(elems[0], "m_RewardBtnText") == "Got"));
        Assert.False(Ui.Get<Button>(elems[0], "m_GetRewardButton").interactable);
        // The server records the claim under reward id 1.
        Assert.True(m_Env.Server.GetState<GuildBossState>().ScountGetRewardRecord[1]);

        // Stage 1's boss is killed: its five drops and the guild's scout level 2 rewards show, and the reward is claimed once.
        GBossFightView fight = OpenStage(map, 1);
        // Clicking the reward button asks for the stage reward, and the panel becomes active once
        // the reply arrives.
        fight.OnClickRewardBtn();
        var stageReward = Ui.Get<GBossKilledBossRewardInfo>(fight, "m_KilledBossRewardInfo");
        Assert.True(TestEnv.RunFramesUntil(() => stageReward.gameObject.activeSelf));
        Assert.Equal("Get", TextOf(stageReward, "m_RewardBtnText"));
        // Stage 1's five drops each carry count 1 + 1 = 2.
        Assert.Equal(new[] { "x2", "x2", "x2", "x2", "x2" }, RewardCounts(stageReward, "m_LevelDropRewardContainer"));
        var drop = Ui.Get<RectTransform>(stageReward, "m_LevelDropRewardContainer").GetComponentInChildren<CommonItemBrief>();
        // The drop icon comes from ItemIcon/ followed by the item id, which is 1001 for every
        // seeded drop.
        Assert.Same(Resources.Load<Sprite>("ItemIcon/1001"), Ui.Get<Image>(drop, "m_ItemIcon").sprite);
        // Scout level 2's row yields a count of 50 from its first entry and 1 from its second.
        Assert.Equal(new[] { "x50", "x1" }, RewardCounts(stageReward, "m_GroupRewardContainer"));
        stageReward.OnClickRewardBtn();
        Assert.True(TestEnv.RunFramesUntil(() => TextOf(stageReward, "m_RewardBtnText") == "Got"));
        Assert.False(Ui.Get<Button>(stageReward, "m_GetRewardButton").interactable);
        Assert.Contains(1, m_Env.Server.GetState<GuildBossState>().PassStageRewardClaimed);
        // A second claim of the same stage is refused and shows the GuildBoss_RewardHaveGot tip
        // text.
        stageReward.OnClickRewardBtn();
        Assert.True(TestEnv.RunFramesUntil(() => CommonUI.Instance.TipsBox.Content != null));
        Assert.Equal("Already claimed", CommonUI.Instance.TipsBox.Content.Content);

        // The same panel, opened on stage 2, shows stage 2's three drops (stage i drops i + 1 each).
        OpenStage(map, 2).OnClickRewardBtn();
        // The same panel object is reused, so waiting for the network to settle lets it be
        // refilled with stage 2's drops.
        Assert.True(TestEnv.RunFramesUntil(() => !NetWaitControl.IsWaiting));
        Assert.Equal(new[] { "x3", "x3", "x3" }, RewardCounts(stageReward, "m_LevelDropRewardContainer"));

        // Stage 3's four drops all show; the guild's scout level 3 has no row, so no scout reward shows.
        m_Env.Server.GetState<GuildBossState>().GuildScoutsLevel = 3;
        // The guild's scout level now has no config row, so the group reward container must stay
        // empty.
        OpenStage(map, 3).OnClickRewardBtn();
        Assert.True(TestEnv.RunFramesUntil(() => !NetWaitControl.IsWaiting));
        Assert.Equal(new[] { "x4", "x4", "x4", "x4" }, RewardCounts(stageReward, "m_LevelDropRewardContainer"));
        // An empty container yields an empty array instead of failing.
        Assert.Empty(RewardCounts(stageReward, "m_GroupRewardContainer"));
    }

    [Fact]
    public void ARefusedClaimShowsTheTipAndLeavesTheRewardUnclaimed()
    {
        GuildBossControl map = OpenMap();
        // The elements are read while the client still shows reward 1 as claimable.
        GBossPersonalRconRewardElem[] elems = OpenScoutRewards(map);
        // Claimed meanwhile elsewhere: the server refuses the second claim.
        m_Env.Server.GetState<GuildBossState>().ScountGetRewardRecord[1] = true;

        // The client still offers the claim, but the server state already marks it as claimed, so
        // the server refuses it.
        elems[0].OnClickReceiveBtn();
        Assert.True(TestEnv.RunFramesUntil(() => CommonUI.Instance.TipsBox.Content != null));
        Assert.Equal("Already claimed", CommonUI.Instance.TipsBox.Content.Content);
        // A refused claim leaves the button text unchanged.
        Assert.Equal("Get", TextOf(elems[0], "m_RewardBtnText"));
    }

    [Fact]
    public void AReportNoticeJoinsItsStageAndShowsOnlyOnThatStage()
    {
        GBossReportView view = OpenReport(OpenMap());
        // The view waits on stage 2, which has one seeded line.
        Assert.True(TestEnv.RunFramesUntil(() => Lines(view).Length == 1));

        // A notice for stage 1 joins that stage's list, going from 2 to 3 reports, but the view is
        // showing stage 2 and does not change.
        GuildBossRewardService.PushReport(m_Env.Server, new BossReport { StageIndex = 1, type = ReportType.KillBoss, RoleName = "Bob" });
        Assert.True(TestEnv.RunFramesUntil(() => GuildBossLogic.Instance.GetReportsByStageId(1).Count == 3));
        Assert.Equal(new[] { "Ann dealt 600 to Boss S2" }, Lines(view));

        // A notice for the stage on show appears at once and on top.
        GuildBossRewardService.PushReport(m_Env.Server, new BossReport { StageIndex = 2, type = ReportType.KillBoss, RoleName = "Cy" });
        Assert.True(TestEnv.RunFramesUntil(() => Lines(view).Length == 2));
        Assert.Equal(new[] { "Boss S2 killed by Cy", "Ann dealt 600 to Boss S2" }, Lines(view));

        // Switching to stage 1 shows all three of its reports, with the pushed kill newest.
        Ui.Get<Toggle[]>(view, "m_Toggles")[0].isOn = true;
        Assert.True(TestEnv.RunFramesUntil(() => Lines(view).Length == 3));
        Assert.Equal("Boss S1 killed by Bob", Lines(view)[0]);
    }

    [Fact]
    public void RanksPastThreeAreDrawnWithDigitSprites()
    {
        // Damage falls from 100 to 89 as the index rises, so each row's rank is its index + 1.
        var rank = new List<Damager>();
        for (int i = 0; i < 12; i++)
        {
            rank.Add(new Damager { RoleId = (ulong)(100 + i), DamageValue = 100 - i });
        }
        GBossReportView view = OpenReport(OpenMap(rank));
        Assert.True(TestEnv.RunFramesUntil(() => Damages(view).Length == 12));

        GBossReportRankItem[] rows = Ui.Get<RectTransform>(view, "m_ReportRankItemContainer").GetComponentsInChildren<GBossReportRankItem>();
        // Digit sprites are indexed by digit value, 0 to 9.
        Sprite[] digits = Ui.Get<Sprite[]>(rows[0], "m_SprNums");
        // Ranks 1 to 3 use a whole rank sprite: rank 3 takes index 2, and the digit group stays
        // hidden.
        Assert.Same(Ui.Get<Sprite[]>(rows[0], "m_SprRanks")[2], Ui.Get<Image>(rows[2], "m_ImgRank").sprite);
        Assert.False(Ui.Get<GameObject>(rows[2], "m_ImgRankTxtGo").activeSelf);
        // Rank 7: one digit; rank 12: 1 and 2.
        Image[] rank7 = Ui.Get<Image[]>(rows[6], "m_ImgTxtRank");
        // Rank 7 has one digit, so the tens image is hidden and the ones image shows digits[7].
        Assert.False(rank7[0].gameObject.activeSelf);
        Assert.Same(digits[7], rank7[1].sprite);
        Image[] rank12 = Ui.Get<Image[]>(rows[11], "m_ImgTxtRank");
        // Rank 12 splits into tens 1 and ones 2, and the rank sprite image is hidden.
        Assert.Same(digits[1], rank12[0].sprite);
        Assert.Same(digits[2], rank12[1].sprite);
        Assert.False(Ui.Get<Image>(rows[11], "m_ImgRank").gameObject.activeSelf);
    }

    /// <summary>
    /// Boss 1 in its Start phase: stage 1 killed, 2 fought (40% left), 3 untouched, with 5, 3 and 4 drops; reports and
    /// rankings of stages 1 and 2; 150 scout exp and two scout rewards (100, 200). The map window opens as the menu button opens it.
    /// </summary>
    GuildBossControl OpenMap(List<Damager> stage2Rank = null)
    {
        // Key and text pairs: in the damage line, {1} is the role name, {5} the damage, {3} the
        // boss name and {4} the stage text from Gboss_ReportItem_0n, so stage 2 reads "Boss S2".
        string[] tips = { "GuildBoss_ReportDamage", "{1} dealt {5} to {3} {4}", "GuildBoss_ReportKillBoss", "{1} {2} killed by {3}",
            "Gboss_ReportItem_01", "S1", "Gboss_ReportItem_02", "S2", "All_Get", "Get", "All_HaveGet", "Got",
            "All_NotComplete", "Not yet", "GuildBoss_RewardHaveGot", "Already claimed" };
        var tipRows = new List<SystemTipsEntry>();
        // The loop steps by two over the 16 entries, so each pair becomes one row.
        for (int i = 0; i < tips.Length; i += 2)
        {
            tipRows.Add(Ui.Row<SystemTipsEntry>("Key", tips[i], "Text", tips[i + 1]));
        }
        m_Env.WriteStaticData(tipRows);
        m_Env.WriteStaticData(new List<GuildBossBossRewardConf> { Ui.Row<GuildBossBossRewardConf>("Id", 1, "Name", "Boss") });
        var stages = new List<GuildBossStageConf>();
        for (int i = 1; i <= 3; i++)
        {
            // Stage i gets 5, 3 or 4 entries of item 1001 with count i + 1, joined by '|';
            // ConvertAll runs within the iteration, so the captured i is the current stage.
            string drops = string.Join("|", Array.ConvertAll(new int[new[] { 5, 3, 4 }[i - 1]], d => "0,1001," + (i + 1) + ",0"));
            // Every stage has 1000 blood, and the percentages seeded below turn into the blood
            // texts.
            stages.Add(Ui.Row<GuildBossStageConf>("Id", 10 + i, "BossId", 1, "StageId", i, "Blood", 1000, "MaleRewared", drops, "FemaleRewared", "0,2001,2,0"));
        }
        m_Env.WriteStaticData(stages);
        // The only group scout row has Id 2, which matches the guild's scout level 2 seeded below.
        m_Env.WriteStaticData(new List<GuildBossGroupScountConf> { Ui.Row<GuildBossGroupScountConf>("Id", 2, "MaleRewareItem", "1,1,50,0|0,1002,1,0") });
        m_Env.WriteStaticData(new List<GuildBossPlayerScountRewardConf>
        {
            Ui.Row<GuildBossPlayerScountRewardConf>("Id", 1, "ScountValue", 100, "MaleRewared", "0,1003,1,0"),
            Ui.Row<GuildBossPlayerScountRewardConf>("Id", 2, "ScountValue", 200, "MaleRewared", "1,1,500,0"),
        });

        // The state is seeded before login, so the first replies the client receives already carry
        // it.
        GuildBossState state = m_Env.StartServer().GetState<GuildBossState>();
        // Percent of blood left per stage: stage 1 killed, stage 2 at 40, stage 3 untouched.
        state.LeftBloodPers = new Dictionary<int, float> { { 1, 0f }, { 2, 40f }, { 3, 100f } };
        state.Reports.Add(new BossReport { StageIndex = 1, type = ReportType.Damage, RoleName = "Me", DamageVaule = 1000 });
        state.Reports.Add(new BossReport { StageIndex = 1, type = ReportType.KillBoss, RoleName = "Me" });
        state.Reports.Add(new BossReport { StageIndex = 2, type = ReportType.Damage, RoleName = "Ann", DamageVaule = 600 });
        state.Ranks[1] = new List<Damager> { new Damager { RoleId = MyRoleId, DamageValue = 1000, DamageRate = 100f } };
        // A ranking passed in replaces the default two-row ranking for stage 2.
        state.Ranks[2] = stage2Rank ?? new List<Damager>
        {
            new Damager { RoleId = 9, DamageValue = 600, DamageRate = 60f },
            new Damager { RoleId = MyRoleId, DamageValue = 400, DamageRate = 40f },
        };
        state.GuildScoutsLevel = 2;
        state.MyTotalScoutsExp = 150;
        state.ScountRewardValues = new Dictionary<int, int> { { 1, 100 }, { 2, 200 } };
        // Neither scout reward is claimed yet, and the tests flip these flags to act as the
        // server.
        state.ScountGetRewardRecord = new Dictionary<int, bool> { { 1, false }, { 2, false } };

        RegisterMapWindow();
        m_Env.StartGameAsPlayer(MyRoleId);
        // The map is opened only after the boss phase reaches Start.
        Assert.True(TestEnv.RunFramesUntil(() => GuildBossLogic.Instance.State == GuildBossPhase.Start));

        // The map counts as open once it is showing and the reports have been requested.
        EventManager.BroadcastU2UEvent("U2U_GuildBoss_OpenGBUI");
        GuildBossControl map = null;
        Assert.True(TestEnv.RunFramesUntil(() => (map = UnityEngine.Object.FindObjectOfType<GuildBossControl>()) != null
            && map.UIState == EUIState.Show && GuildBossLogic.Instance.HasReqReports));
        return map;
    }

    /// <summary>
    /// The exchange button opens the reward view; its second tab is the personal scout rewards.
    /// </summary>
    static GBossPersonalRconRewardElem[] OpenScoutRewards(GuildBossControl map)
    {
        map.OnClickExchangeBtn();
        GuildBossMapExchangeView exchange = null;
        Assert.True(TestEnv.RunFramesUntil(() => (exchange = Ui.Get<GuildBossMapExchangeView>(map, "m_GuildBossMapExchangeView")) != null));
        // The second toggle selects the personal scout tab.
        Ui.Get<Toggle[]>(exchange, "m_RewardGroupToggles")[1].isOn = true;
        var scout = Ui.Get<GBossPersonalRconInfo>(exchange, "m_BossFragmentExchangeInfo");
        Assert.True(scout.gameObject.activeInHierarchy);
        // The elements are returned in child order, which follows the reward rows.
        return Ui.Get<RectTransform>(scout, "m_RectTransform").GetComponentsInChildren<GBossPersonalRconRewardElem>();
    }

    internal static GBossFightView OpenStage(GuildBossControl map, int stageId)
    {
        // Finds the map's stage item whose m_StageId matches and clicks it.
        Array.Find(map.GetComponentsInChildren<GBossMapStageItem>(), item => Ui.Get<int>(item, "m_StageId") == stageId).OnClickBtn();
        GBossFightView fight = null;
        // The wait ends only when a fight view shows the requested stage, since an earlier fight
        // view may still be present.
        Assert.True(TestEnv.RunFramesUntil(() => (fight = map.GetComponentInChildren<GBossFightView>()) != null && Ui.Get<int>(fight, "m_StageId") == stageId));
        return fight;
    }

    static string[] RewardCounts(object owner, string container)
    {
        // Reads each reward item's count text in child order.
        CommonItemBrief[] items = Ui.Get<RectTransform>(owner, container).GetComponentsInChildren<CommonItemBrief>();
        return Array.ConvertAll(items, item => TextOf(item, "m_TxtCount"));
    }

    static string[] Lines(GBossReportView view)
    {
        GBossReportItem[] items = Ui.Get<RectTransform>(view, "m_ReportItemContainer").GetComponentsInChildren<GBossReportItem>();
        return Array.ConvertAll(items, item => TextOf(item, "m_ReportText"));
    }

    static GBossReportView OpenReport(GuildBossControl map)
    {
        map.OnClickReportBtn();
        // The view is returned right after the click, before its data arrives, so callers poll its
        // texts.
        return Ui.Get<GBossReportView>(map, "m_GBossReportView");
    }

    static string[] Damages(GBossReportView view)
    {
        GBossReportRankItem[] rows = Ui.Get<RectTransform>(view, "m_ReportRankItemContainer").GetComponentsInChildren<GBossReportRankItem>();
        return Array.ConvertAll(rows, row => TextOf(row, "m_TotalDamageText"));
    }

    /// <summary>
    /// The map window as its prefab holds it (the parts the map, stage and report jobs reach), at UI/UI_GuildBoss.
    /// </summary>
    internal static void RegisterMapWindow()
    {
        var go = Ui.Asset("UI_GuildBoss");
        go.AddComponent<Canvas>();
        var map = go.AddComponent<GuildBossControl>();
        // The window is registered under this resource path, so loading UI/UI_GuildBoss returns
        // this object.
        StandIn.RegisterResource("UI/UI_GuildBoss", go);
        Part<Canvas>(map, "m_CanvasMap", go);
        Part<Text>(map, "m_LeftTimes", go);
        Part<RectTransform>(map, "m_MenuBarAttachPoint", go);
        Part<RectTransform>(map, "m_ChatAttachPoint", go);
        // One position anchor for each of the three stages.
        Ui.Set(map, "m_Positions", new[] { Ui.Child<RectTransform>(go, "P1"), Ui.Child<RectTransform>(go, "P2"), Ui.Child<RectTransform>(go, "P3") });
        // The map's stage item uses MapView mode, while the copy inside the report view uses
        // ReportView mode.
        Ui.Set(map, "m_GBossMapStageItemPreb", StageItem(Ui.Asset("StageItem"), EBossInfoType.MapView));
        Ui.Set(map, "m_GBossReportViewPrefab", ReportView());
        Ui.Set(map, "m_GuildBossMapExchangeViewPreb", ExchangeView());

        var fightGo = Ui.Asset("FightView");
        var fight = fightGo.AddComponent<GBossFightView>();
        Parts<Text>(fight, fightGo, "m_BossName", "m_BossBloodText");
        Part<Slider>(fight, "m_BossBlood", fightGo);
        // The reward panel is a child of the fight view and starts inactive, and the tests wait
        // for it to become active.
        var reward = Part<GBossKilledBossRewardInfo>(fight, "m_KilledBossRewardInfo", fightGo);
        Parts<Text>(reward, reward.gameObject, "m_TitleText", "m_DescribeText", "m_RewardBtnText");
        Parts<RectTransform>(reward, reward.gameObject, "m_LevelDropRewardContainer", "m_GroupRewardContainer");
        Part<Button>(reward, "m_GetRewardButton", reward.gameObject);
        Ui.Set(reward, "m_PreCommonRewardItem", RewardItemPrefab());
        reward.gameObject.SetActive(false);
        Ui.Set(map, "m_GBossFightViewPreb", fight);
    }

    static GBossMapStageItem StageItem(GameObject go, EBossInfoType type)
    {
        var item = go.AddComponent<GBossMapStageItem>();
        Ui.Set(item, "m_BossInfoType", type);
        Parts<Image>(item, go, "m_BossHead", "m_DifficultImg");
        Parts<Text>(item, go, "m_BossName", "m_BossBloodText");
        Part<Slider>(item, "m_BossBlood", go);
        Ui.Set(item, "m_BossHeadSprites", Sprites(1));
        Ui.Set(item, "m_DifficultSprites", Sprites(3));
        return item;
    }

    static GBossReportView ReportView()
    {
        var go = Ui.Asset("ReportView");
        var view = go.AddComponent<GBossReportView>();
        // The report view's boss info is a child item, so it gets the same wiring as the map's
        // stage items.
        Ui.Set(view, "m_BossInfo", StageItem(Ui.Child<RectTransform>(go, "BossInfo").gameObject, EBossInfoType.ReportView));

        var itemGo = Ui.Asset("ReportItem");
        var item = itemGo.AddComponent<GBossReportItem>();
        Part<Text>(item, "m_ReportText", itemGo);
        Ui.Set(item, "m_LayoutElement", itemGo.AddComponent<LayoutElement>());
        Ui.Set(view, "m_ReportItemPrefab", item);
        Ui.Set(view, "m_ReportRankItemPrefab", RankItem());

        Parts<RectTransform>(view, go, "m_ReportItemContainer", "m_ReportRankItemContainer");
        Parts<Text>(view, go, "m_DamageText", "m_DamageRateText", "m_DamageRankText");
        Part<Button>(view, "m_SendReportBtn", go);
        // Five stage toggles, where the first one selects stage 1.
        Ui.Set(view, "m_Toggles", Toggles(go, view, 5));
        return view;
    }

    static GBossReportRankItem RankItem()
    {
        var go = Ui.Asset("RankItem");
        var item = go.AddComponent<GBossReportRankItem>();
        GameObject digits = Ui.Child<RectTransform>(go, "Digits").gameObject;
        // The Digits group holds the tens and ones images that draw ranks above 3.
        Ui.Set(item, "m_ImgRankTxtGo", digits);
        Ui.Set(item, "m_ImgTxtRank", new[] { Ui.Child<Image>(digits, "Tens"), Ui.Child<Image>(digits, "Ones") });
        Parts<Image>(item, go, "m_ImgRank", "m_SexImg");
        // Ten digit sprites and three rank sprites, all distinct so a test can tell which one was
        // used.
        Ui.Set(item, "m_SprNums", Sprites(10));
        Ui.Set(item, "m_SprRanks", Sprites(3));
        var face = Part<FaceItem>(item, "m_FaceItem", go);
        Ui.Set(face, "m_FaceImage", face.gameObject.AddComponent<Image>());
        Parts<Text>(item, go, "m_ScoutLevelText", "m_FightCountText", "m_TotalDamageText", "m_DamageRateText");
        return item;
    }

    static GuildBossMapExchangeView ExchangeView()
    {
        var go = Ui.Asset("ExchangeView");
        var view = go.AddComponent<GuildBossMapExchangeView>();
        // Two reward tabs, where the second is the personal scout tab.
        Ui.Set(view, "m_RewardGroupToggles", Toggles(go, view, 2));
        var scout = Part<GBossPersonalRconInfo>(view, "m_BossFragmentExchangeInfo", go);
        // Reward elements are created under m_RectTransform, which is where OpenScoutRewards reads
        // them.
        Parts<RectTransform>(scout, scout.gameObject, "m_RectTransform", "m_ScrollContent");

        var elemGo = Ui.Asset("ScoutRewardElem");
        var elem = elemGo.AddComponent<GBossPersonalRconRewardElem>();
        Parts<Text>(elem, elemGo, "m_RconTipText", "m_RewardBtnText");
        Part<RectTransform>(elem, "m_RewardParent", elemGo);
        Part<Button>(elem, "m_GetRewardButton", elemGo);
        Ui.Set(elem, "m_PreCommonRewardItem", RewardItemPrefab());
        Ui.Set(scout, "m_BossPersonalRconRewardElem", elem);
        return view;
    }

    static GameObject RewardItemPrefab()
    {
        var go = Ui.Asset("RewardItem");
        // A reward item has a count text and an icon, which the reward assertions read.
        Parts<Text>(go.AddComponent<CommonItemBrief>(), go, "m_TxtCount", "m_TxtLeftTime");
        Part<Image>(go.GetComponent<CommonItemBrief>(), "m_ItemIcon", go);
        return go;
    }

    static Toggle[] Toggles(GameObject parent, MonoBehaviour view, int count)
    {
        var toggles = new Toggle[count];
        for (int i = 0; i < count; i++)
        {
            // Children are named Toggle0 up to count - 1, in tab order.
            toggles[i] = Ui.Child<Toggle>(parent, "Toggle" + i);
            var binding = toggles[i].gameObject.AddComponent<ToggleBinding>();
            binding.View = view;
            binding.Toggle = toggles[i];
            // The listener turns every isOn change into a call to the view's OnToggleChange.
            toggles[i].onValueChanged.AddListener(binding.OnValueChanged);
        }
        return toggles;
    }

    /// <summary>
    /// A child named after the field, set on the owner's field.
    /// </summary>
    static T Part<T>(object owner, string field, GameObject parent) where T : Component
    {
        // The child carries the same name as the field it fills.
        T part = Ui.Child<T>(parent, field);
        Ui.Set(owner, field, part);
        return part;
    }

    static void Parts<T>(object owner, GameObject parent, params string[] fields) where T : Component
    {
        foreach (string field in fields)
        {
            Part<T>(owner, field, parent);
        }
    }

    static Sprite[] Sprites(int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Each sprite is a separate object, so Assert.Same can identify which index a view
            // picked.
            sprites[i] = new Sprite();
        }
        return sprites;
    }

    static string TextOf(object owner, string field)
    {
        return Ui.Get<Text>(owner, field).text;
    }
}
