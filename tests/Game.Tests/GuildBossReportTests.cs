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
    const ulong MyRoleId = 7;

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
        public MonoBehaviour View;
        public Toggle Toggle;

        public void OnValueChanged(bool isOn)
        {
            View.GetType().GetMethod("OnToggleChange").Invoke(View, new object[] { Toggle });
        }
    }

    [Fact]
    public void ReportsAndRankingShowPerStageAndRewardsAreClaimed()
    {
        GuildBossControl map = OpenMap();

        // The report opens on the fighting stage (2); its toggle for stage 1 asks for stage 1.
        map.OnClickReportBtn();
        GBossReportView view = Ui.Get<GBossReportView>(map, "m_GBossReportView");
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<Text>(view, "m_DamageRankText").text == "2"));
        Assert.Equal(new[] { "Ann dealt 600 to Boss S2" }, Lines(view));
        Assert.Equal(new[] { "600", "400" }, RankTexts(view, "m_TotalDamageText"));
        Assert.Equal("40%", Ui.Get<Text>(view, "m_DamageRateText").text);

        Ui.Get<Toggle[]>(view, "m_Toggles")[0].isOn = true;
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<Text>(view, "m_DamageRankText").text == "1"));
        Assert.Equal(new[] { "Boss S1 killed by Me", "Me dealt 1000 to Boss S1" }, Lines(view));
        Assert.Equal(new[] { "1000" }, RankTexts(view, "m_TotalDamageText"));
        Assert.Equal("0/1000", Ui.Get<Text>(Ui.Get<GBossMapStageItem>(view, "m_BossInfo"), "m_BossBloodText").text);

        // Scout rewards: 150 exp reaches the first (100), not the second (200); the first is claimed.
        GBossPersonalRconRewardElem[] elems = OpenScoutRewards(map);
        Assert.Equal(new[] { "Get", "Not yet" }, Array.ConvertAll(elems, elem => Ui.Get<Text>(elem, "m_RewardBtnText").text));
        Assert.False(Ui.Get<Button>(elems[1], "m_GetRewardButton").interactable);
        elems[0].OnClickReceiveBtn();
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<Text>(elems[0], "m_RewardBtnText").text == "Got"));
        Assert.False(Ui.Get<Button>(elems[0], "m_GetRewardButton").interactable);
        Assert.True(m_Env.Server.GetState<GuildBossState>().ScountGetRewardRecord[1]);
    }

    [Fact]
    public void ARefusedClaimShowsTheTipAndLeavesTheRewardUnclaimed()
    {
        GuildBossControl map = OpenMap();
        GBossPersonalRconRewardElem[] elems = OpenScoutRewards(map);
        // Claimed meanwhile elsewhere: the server refuses the second claim.
        m_Env.Server.GetState<GuildBossState>().ScountGetRewardRecord[1] = true;

        elems[0].OnClickReceiveBtn();
        Assert.True(TestEnv.RunFramesUntil(() => CommonUI.Instance.TipsBox.Content != null));
        Assert.Equal("Already claimed", CommonUI.Instance.TipsBox.Content.Content);
        Assert.Equal("Get", Ui.Get<Text>(elems[0], "m_RewardBtnText").text);
    }

    [Fact]
    public void AReportNoticeJoinsItsStageAndShowsOnlyOnThatStage()
    {
        GuildBossControl map = OpenMap();
        map.OnClickReportBtn();
        GBossReportView view = Ui.Get<GBossReportView>(map, "m_GBossReportView");
        Assert.True(TestEnv.RunFramesUntil(() => Lines(view).Length == 1));

        GuildBossRewardService.PushReport(m_Env.Server, new BossReport { StageIndex = 1, type = ReportType.KillBoss, RoleName = "Bob" });
        Assert.True(TestEnv.RunFramesUntil(() => GuildBossLogic.Instance.GetReportsByStageId(1).Count == 3));
        Assert.Equal(new[] { "Ann dealt 600 to Boss S2" }, Lines(view));

        GuildBossRewardService.PushReport(m_Env.Server, new BossReport { StageIndex = 2, type = ReportType.KillBoss, RoleName = "Cy" });
        Assert.True(TestEnv.RunFramesUntil(() => Lines(view).Length == 2));
        Assert.Equal(new[] { "Boss S2 killed by Cy", "Ann dealt 600 to Boss S2" }, Lines(view));

        Ui.Get<Toggle[]>(view, "m_Toggles")[0].isOn = true;
        Assert.True(TestEnv.RunFramesUntil(() => Lines(view).Length == 3));
        Assert.Equal("Boss S1 killed by Bob", Lines(view)[0]);
    }

    [Fact]
    public void RanksPastThreeAreDrawnWithDigitSprites()
    {
        var rank = new List<Damager>();
        for (int i = 0; i < 12; i++)
        {
            rank.Add(new Damager { RoleId = (ulong)(100 + i), DamageValue = 100 - i });
        }
        GuildBossControl map = OpenMap(rank);
        map.OnClickReportBtn();
        GBossReportView view = Ui.Get<GBossReportView>(map, "m_GBossReportView");
        Assert.True(TestEnv.RunFramesUntil(() => RankTexts(view, "m_TotalDamageText").Length == 12));

        GBossReportRankItem[] rows = Ui.Get<RectTransform>(view, "m_ReportRankItemContainer").GetComponentsInChildren<GBossReportRankItem>();
        Sprite[] medals = Ui.Get<Sprite[]>(rows[0], "m_SprRanks");
        Sprite[] digits = Ui.Get<Sprite[]>(rows[0], "m_SprNums");
        Assert.Same(medals[2], Ui.Get<Image>(rows[2], "m_ImgRank").sprite);
        Assert.False(Ui.Get<GameObject>(rows[2], "m_ImgRankTxtGo").activeSelf);
        // Rank 7: one digit; rank 12: 1 and 2.
        Image[] rank7 = Ui.Get<Image[]>(rows[6], "m_ImgTxtRank");
        Assert.False(rank7[0].gameObject.activeSelf);
        Assert.Same(digits[7], rank7[1].sprite);
        Image[] rank12 = Ui.Get<Image[]>(rows[11], "m_ImgTxtRank");
        Assert.Same(digits[1], rank12[0].sprite);
        Assert.Same(digits[2], rank12[1].sprite);
        Assert.False(Ui.Get<Image>(rows[11], "m_ImgRank").gameObject.activeSelf);
    }

    /// <summary>
    /// Boss 1 in its Start phase: stage 1 killed, 2 fought (40% left), 3 untouched; reports and rankings of stages
    /// 1 and 2; 150 scout exp and two scout rewards (100, 200). The map window opens as the menu button opens it.
    /// </summary>
    GuildBossControl OpenMap(List<Damager> stage2Rank = null)
    {
        m_Env.WriteStaticData(new List<SystemTipsEntry>
        {
            Ui.Row<SystemTipsEntry>("Key", "GuildBoss_ReportDamage", "Text", "{1} dealt {5} to {3} {4}"),
            Ui.Row<SystemTipsEntry>("Key", "GuildBoss_ReportKillBoss", "Text", "{1} {2} killed by {3}"),
            Ui.Row<SystemTipsEntry>("Key", "Gboss_ReportItem_01", "Text", "S1"),
            Ui.Row<SystemTipsEntry>("Key", "Gboss_ReportItem_02", "Text", "S2"),
            Ui.Row<SystemTipsEntry>("Key", "All_Get", "Text", "Get"),
            Ui.Row<SystemTipsEntry>("Key", "All_HaveGet", "Text", "Got"),
            Ui.Row<SystemTipsEntry>("Key", "All_NotComplete", "Text", "Not yet"),
            Ui.Row<SystemTipsEntry>("Key", "GuildBoss_RewardHaveGot", "Text", "Already claimed"),
        });
        m_Env.WriteStaticData(new List<GuildBossBossRewardConf> { Ui.Row<GuildBossBossRewardConf>("Id", 1, "Name", "Boss") });
        var stages = new List<GuildBossStageConf>();
        for (int i = 1; i <= 3; i++)
        {
            stages.Add(Ui.Row<GuildBossStageConf>("Id", 10 + i, "BossId", 1, "StageId", i, "Blood", 1000, "MaleRewared", "0,1001,2,0", "FemaleRewared", "0,2001,2,0"));
        }
        m_Env.WriteStaticData(stages);
        m_Env.WriteStaticData(new List<GuildBossGroupScountConf> { Ui.Row<GuildBossGroupScountConf>("Id", 2, "MaleRewareItem", "1,1,50,0|0,1002,1,0") });
        m_Env.WriteStaticData(new List<GuildBossPlayerScountRewardConf>
        {
            Ui.Row<GuildBossPlayerScountRewardConf>("Id", 1, "ScountValue", 100, "MaleRewared", "0,1003,1,0"),
            Ui.Row<GuildBossPlayerScountRewardConf>("Id", 2, "ScountValue", 200, "MaleRewared", "1,1,500,0"),
        });

        GuildBossState state = m_Env.StartServer().GetState<GuildBossState>();
        state.LeftBloodPers = new Dictionary<int, float> { { 1, 0f }, { 2, 40f }, { 3, 100f } };
        state.RoleId = MyRoleId;
        state.Reports.Add(new BossReport { StageIndex = 1, type = ReportType.Damage, RoleName = "Me", DamageVaule = 1000 });
        state.Reports.Add(new BossReport { StageIndex = 1, type = ReportType.KillBoss, RoleName = "Me" });
        state.Reports.Add(new BossReport { StageIndex = 2, type = ReportType.Damage, RoleName = "Ann", DamageVaule = 600 });
        state.Ranks[1] = new List<Damager> { new Damager { RoleId = MyRoleId, DamageValue = 1000, DamageRate = 100f } };
        state.Ranks[2] = stage2Rank ?? new List<Damager>
        {
            new Damager { RoleId = 9, DamageValue = 600, DamageRate = 60f },
            new Damager { RoleId = MyRoleId, DamageValue = 400, DamageRate = 40f },
        };
        state.GuildScoutsLevel = 2;
        state.MyTotalScoutsExp = 150;
        state.ScountRewardValues = new Dictionary<int, int> { { 1, 100 }, { 2, 200 } };
        state.ScountGetRewardRecord = new Dictionary<int, bool> { { 1, false }, { 2, false } };

        RegisterMapWindow();
        var attr = new PlayerAttrData { Sex = ESex.Male };
        attr.SetRoleId(MyRoleId);
        GamePlayer.CreatePlayer(attr, true);
        m_Env.StartGame();
        Assert.True(TestEnv.RunFramesUntil(() => GuildBossLogic.Instance.State == GuildBossPhase.Start));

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
        Ui.Get<Toggle[]>(exchange, "m_RewardGroupToggles")[1].isOn = true;
        var scout = Ui.Get<GBossPersonalRconInfo>(exchange, "m_BossFragmentExchangeInfo");
        Assert.True(scout.gameObject.activeInHierarchy);
        return Ui.Get<RectTransform>(scout, "m_RectTransform").GetComponentsInChildren<GBossPersonalRconRewardElem>();
    }

    static string[] Lines(GBossReportView view)
    {
        GBossReportItem[] items = Ui.Get<RectTransform>(view, "m_ReportItemContainer").GetComponentsInChildren<GBossReportItem>();
        return Array.ConvertAll(items, item => Ui.Get<Text>(item, "m_ReportText").text);
    }

    static string[] RankTexts(GBossReportView view, string field)
    {
        GBossReportRankItem[] rows = Ui.Get<RectTransform>(view, "m_ReportRankItemContainer").GetComponentsInChildren<GBossReportRankItem>();
        return Array.ConvertAll(rows, row => Ui.Get<Text>(row, field).text);
    }

    /// <summary>
    /// The map window as its prefab holds it (the parts these jobs reach), at UI/UI_GuildBoss.
    /// </summary>
    static void RegisterMapWindow()
    {
        var go = Ui.Asset("UI_GuildBoss");
        go.AddComponent<Canvas>();
        var map = go.AddComponent<GuildBossControl>();
        StandIn.RegisterResource("UI/UI_GuildBoss", go);
        Ui.Set(map, "m_CanvasMap", Ui.Child<Canvas>(go, "Map"));
        Ui.Set(map, "m_LeftTimes", Ui.Child<Text>(go, "LeftTimes"));
        Ui.Set(map, "m_MenuBarAttachPoint", Ui.Child<RectTransform>(go, "MenuBar"));
        Ui.Set(map, "m_ChatAttachPoint", Ui.Child<RectTransform>(go, "Chat"));
        var positions = new RectTransform[3];
        for (int i = 0; i < positions.Length; i++)
        {
            positions[i] = Ui.Child<RectTransform>(go, "Position" + i);
        }
        Ui.Set(map, "m_Positions", positions);
        Ui.Set(map, "m_GBossMapStageItemPreb", StageItem(Ui.Asset("StageItem"), EBossInfoType.MapView));
        Ui.Set(map, "m_GBossReportViewPrefab", ReportView());
        Ui.Set(map, "m_GuildBossMapExchangeViewPreb", ExchangeView());
    }

    static GBossMapStageItem StageItem(GameObject go, EBossInfoType type)
    {
        var item = go.AddComponent<GBossMapStageItem>();
        Ui.Set(item, "m_BossInfoType", type);
        Ui.Set(item, "m_BossHead", Ui.Child<Image>(go, "Head"));
        Ui.Set(item, "m_BossHeadSprites", new[] { new Sprite() });
        Ui.Set(item, "m_BossName", Ui.Child<Text>(go, "Name"));
        Ui.Set(item, "m_BossBlood", Ui.Child<Slider>(go, "Blood"));
        Ui.Set(item, "m_BossBloodText", Ui.Child<Text>(go, "BloodText"));
        Ui.Set(item, "m_DifficultImg", Ui.Child<Image>(go, "Difficult"));
        Ui.Set(item, "m_DifficultSprites", new[] { new Sprite(), new Sprite(), new Sprite() });
        return item;
    }

    static GBossReportView ReportView()
    {
        var go = Ui.Asset("ReportView");
        var view = go.AddComponent<GBossReportView>();
        var info = new GameObject("BossInfo", typeof(RectTransform));
        info.transform.SetParent(go.transform);
        Ui.Set(view, "m_BossInfo", StageItem(info, EBossInfoType.ReportView));

        var itemGo = Ui.Asset("ReportItem");
        var item = itemGo.AddComponent<GBossReportItem>();
        Ui.Set(item, "m_ReportText", Ui.Child<Text>(itemGo, "Text"));
        Ui.Set(item, "m_LayoutElement", itemGo.AddComponent<LayoutElement>());
        Ui.Set(view, "m_ReportItemPrefab", item);
        Ui.Set(view, "m_ReportRankItemPrefab", RankItem());

        Ui.Set(view, "m_ReportItemContainer", Ui.Child<RectTransform>(go, "Reports"));
        Ui.Set(view, "m_ReportRankItemContainer", Ui.Child<RectTransform>(go, "Ranks"));
        foreach (string text in new[] { "m_DamageText", "m_DamageRateText", "m_DamageRankText" })
        {
            Ui.Set(view, text, Ui.Child<Text>(go, text));
        }
        Ui.Set(view, "m_Toggles", Toggles(go, view, 5));
        Ui.Set(view, "m_SendReportBtn", Ui.Child<Button>(go, "Send"));
        return view;
    }

    static GBossReportRankItem RankItem()
    {
        var go = Ui.Asset("RankItem");
        var item = go.AddComponent<GBossReportRankItem>();
        var digits = new GameObject("Digits", typeof(RectTransform));
        digits.transform.SetParent(go.transform);
        Ui.Set(item, "m_ImgRankTxtGo", digits);
        Ui.Set(item, "m_ImgTxtRank", new[] { Ui.Child<Image>(digits, "Tens"), Ui.Child<Image>(digits, "Ones") });
        Ui.Set(item, "m_ImgRank", Ui.Child<Image>(go, "Medal"));
        var nums = new Sprite[10];
        for (int i = 0; i < nums.Length; i++)
        {
            nums[i] = new Sprite();
        }
        Ui.Set(item, "m_SprNums", nums);
        Ui.Set(item, "m_SprRanks", new[] { new Sprite(), new Sprite(), new Sprite() });
        var face = Ui.Child<FaceItem>(go, "Face");
        Ui.Set(face, "m_FaceImage", face.gameObject.AddComponent<Image>());
        Ui.Set(item, "m_FaceItem", face);
        foreach (string text in new[] { "m_ScoutLevelText", "m_FightCountText", "m_TotalDamageText", "m_DamageRateText" })
        {
            Ui.Set(item, text, Ui.Child<Text>(go, text));
        }
        Ui.Set(item, "m_SexImg", Ui.Child<Image>(go, "Sex"));
        return item;
    }

    static GuildBossMapExchangeView ExchangeView()
    {
        var go = Ui.Asset("ExchangeView");
        var view = go.AddComponent<GuildBossMapExchangeView>();
        Ui.Set(view, "m_RewardGroupToggles", Toggles(go, view, 2));

        var scout = Ui.Child<GBossPersonalRconInfo>(go, "PersonalRecon");
        Ui.Set(scout, "m_RectTransform", Ui.Child<RectTransform>(scout.gameObject, "Elems"));
        Ui.Set(scout, "m_ScrollContent", Ui.Child<RectTransform>(scout.gameObject, "Content"));
        var elemGo = Ui.Asset("ScoutRewardElem");
        var elem = elemGo.AddComponent<GBossPersonalRconRewardElem>();
        Ui.Set(elem, "m_RconTipText", Ui.Child<Text>(elemGo, "Tip"));
        Ui.Set(elem, "m_PreCommonRewardItem", RewardItemPrefab());
        Ui.Set(elem, "m_RewardParent", Ui.Child<RectTransform>(elemGo, "Rewards"));
        Ui.Set(elem, "m_RewardBtnText", Ui.Child<Text>(elemGo, "BtnText"));
        Ui.Set(elem, "m_GetRewardButton", Ui.Child<Button>(elemGo, "Btn"));
        Ui.Set(scout, "m_BossPersonalRconRewardElem", elem);
        Ui.Set(view, "m_BossFragmentExchangeInfo", scout);
        return view;
    }

    static GameObject RewardItemPrefab()
    {
        var go = Ui.Asset("RewardItem");
        var item = go.AddComponent<CommonItemBrief>();
        Ui.Set(item, "m_TxtCount", Ui.Child<Text>(go, "Count"));
        Ui.Set(item, "m_TxtLeftTime", Ui.Child<Text>(go, "LeftTime"));
        return go;
    }

    static Toggle[] Toggles(GameObject parent, MonoBehaviour view, int count)
    {
        var toggles = new Toggle[count];
        for (int i = 0; i < count; i++)
        {
            toggles[i] = Ui.Child<Toggle>(parent, "Toggle" + i);
            var binding = toggles[i].gameObject.AddComponent<ToggleBinding>();
            binding.View = view;
            binding.Toggle = toggles[i];
            toggles[i].onValueChanged.AddListener(binding.OnValueChanged);
        }
        return toggles;
    }
}
