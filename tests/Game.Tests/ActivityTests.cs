using System;
using System.Collections.Generic;
using System.Reflection;
using Protocols;
using StaticData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 17: the activity panels against the server stand-in.
/// </summary>
public class ActivityTests : IDisposable
{
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    [Fact]
    public void RechargeRowsShowTheNoticeAndACompletedTierIsClaimed()
    {
        var panel = OpenPanel<TRechargeContent, ActivityTRechargeElem, TotalRechargeConf>(s => s.Recharge, 600, new[] { 1 }, "m_TxtCurRecharge");
        var rows = Rows<ActivityTRechargeElem>(panel);

        // The total is 600 with tier 1 claimed, against tiers of 100, 500 and 1000. Only tier 1's
        // button text differs, and the status marks tiers 1 and 2 as reached but not 1000.
        Assert.Equal(new[] { "Đã nhận", "Nhận", "Nhận" }, Texts(rows, "m_TxtBtnDesc"));
        Assert.Equal(new[] { "Đã hoàn thành", "Đã hoàn thành", "Chưa hoàn thành" }, Texts(rows, "m_TxtStatus"));
        // Tier 2 is reached and unclaimed, so its button is live.
        Assert.True(Ui.Get<Button>(rows[1], "m_ReceiveBtn").enabled);
        Assert.Equal("600", Ui.Get<Text>(panel, "m_TxtCurRecharge").text);
        Assert.Equal("2024-01-01 - 2024-01-31", Ui.Get<Text>(panel, "m_TimeRange").text);
        // A female player gets the female items, then the resource.
        Assert.Equal(new[] { "x3", "x1", "x200" }, RewardCounts(rows[1]));

        // The claim waits both for the row's text to change and for NetWaitControl to clear, so
        // the server's reply has been handled before the button and the server state are checked.
        rows[1].OnClickReceiveBtn();
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<Text>(rows[1], "m_TxtBtnDesc").text == "Đã nhận" && !NetWaitControl.IsWaiting));
        Assert.False(Ui.Get<Button>(rows[1], "m_ReceiveBtn").enabled);
        Assert.Contains(2, m_Env.Server.GetState<ActivityState>().Recharge.Claimed);
    }

    [Fact]
    public void RechargeAboveTheTopTierShowsThePlus()
    {
        var panel = OpenPanel<TRechargeContent, ActivityTRechargeElem, TotalRechargeConf>(s => s.Recharge, 1500, new int[0], "m_TxtCurRecharge");

        // Above the top tier of 1000, the total shows as the top tier with a plus rather than as
        // 1500.
        Assert.Equal("1000+", Ui.Get<Text>(panel, "m_TxtCurRecharge").text);
    }

    [Fact]
    public void ConsumptionPanelBuildsItsRowsAndClaims()
    {
        var panel = OpenPanel<TConsumptionContent, TConsumptionElem, TotalConsumptionConf>(s => s.Consumption, 500, new int[0], "m_TxtCurConsumption");
        var rows = Rows<TConsumptionElem>(panel);

        // A total of 500 meets the 500 tier exactly, so a total equal to a target counts as
        // reached.
        Assert.Equal(new[] { "Đã xong", "Đã xong", "Chưa xong" }, Texts(rows, "m_TxtStatus"));
        Assert.Equal("500", Ui.Get<Text>(panel, "m_TxtCurConsumption").text);

        // Nothing has been claimed, so the first row can be claimed.
        rows[0].OnClickReceiveBtn();
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<Text>(rows[0], "m_TxtBtnDesc").text == "Đã nhận" && !NetWaitControl.IsWaiting));
    }

    [Fact]
    public void OnlinePanelCountsWhileATierIsPending()
    {
        var panel = OpenPanel<TOnlineContent, TOnlineElem, TotalOnlineConf>(s => s.Online, 59, new int[0], "m_TxtCurOnlineSeconds", "m_TxtCurOnline");
        // The first online target is 60 s, one second past the 59 s the server starts from.
        var seconds = Ui.Get<Text>(panel, "m_TxtCurOnlineSeconds");

        // 59 s from the server, then 0.05 s a frame.
        Assert.True(TestEnv.RunFramesUntil(() => seconds.text == "1m 0s"));
        // The server counts the seconds connected too: reopened a second on, the panel shows the first tier reached.
        System.Threading.Thread.Sleep(1000);
        // Reopening after the sleep must show tier 1 (60 s) reached and tiers 2 and 3 (600 and
        // 1800 s) not.
        panel.InitUI();
        Assert.True(TestEnv.RunFramesUntil(() => Texts(Rows<TOnlineElem>(panel), "m_TxtStatus")[0] == "Đã hoàn thành"));
        Assert.Equal(new[] { "Đã hoàn thành", "Chưa hoàn thành", "Chưa hoàn thành" }, Texts(Rows<TOnlineElem>(panel), "m_TxtStatus"));
    }

    [Fact]
    public void OnlinePanelStopsCountingWhenAllTiersAreClaimed()
    {
        var panel = OpenPanel<TOnlineContent, TOnlineElem, TotalOnlineConf>(s => s.Online, 2000, new[] { 1, 2, 3 }, "m_TxtCurOnlineSeconds", "m_TxtCurOnline");
        var rows = Rows<TOnlineElem>(panel);

        // All three tiers are claimed and 2000 s is past the 1800 s top target. Once the last row
        // shows claimed, 30 more frames must leave the seconds text on its finished text instead
        // of a count.
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<Text>(rows[2], "m_TxtBtnDesc").text == "Đã nhận"));
        StandIn.RunFrames(30);
        Assert.Equal("Đã xong", Ui.Get<Text>(panel, "m_TxtCurOnlineSeconds").text);
    }

    /// <summary>
    /// Three tiers (100, 500, 1000; online: 1, 10, 30 minutes), the server's state of them, a female main player,
    /// and the panel built as its prefab holds it, with InitUI run once the connect notices are in.
    /// </summary>
    TPanel OpenPanel<TPanel, TElem, TConf>(Func<ActivityState, ActivityTiers> tiersOf, int total, int[] claimed, params string[] texts)
        where TPanel : ActivityDetailBase where TElem : MonoBehaviour
    {
        const int activityId = 11;
        // Online tiers are given in minutes in the configs, while the server's targets below are
        // in seconds.
        int[] amounts = typeof(TPanel) == typeof(TOnlineContent) ? new[] { 1, 10, 30 } : new[] { 100, 500, 1000 };
        // Each panel type reads its tier amount from a differently named config column.
        string amountField = typeof(TPanel) == typeof(TOnlineContent) ? "TotalOnlineTime"
            : typeof(TPanel) == typeof(TRechargeContent) ? "TotalRecharge" : "TotalConsumption";

        m_Env.WriteStaticData(new List<ActivityConf> { Ui.Row<ActivityConf>("Id", activityId, "Description", "desc", "BeginTime", "2024-01-01", "EndTime", "2024-01-31") });
        var tiers = tiersOf(m_Env.StartServer().GetState<ActivityState>());
        tiers.ActivityId = activityId;
        tiers.Total = total;
        tiers.Claimed.UnionWith(claimed);

        var rows = new List<TConf>();
        for (int i = 0; i < 3; i++)
        {
            // Targets is keyed by tier id, matching the config Ids 1 to 3. Online minutes become
            // seconds, so 1, 10 and 30 give 60, 600 and 1800.
            tiers.Targets[i + 1] = typeof(TPanel) == typeof(TOnlineContent) ? amounts[i] * 60 : amounts[i];
            rows.Add(Ui.Row<TConf>("Id", i + 1, "ActivityId", activityId, amountField, amounts[i],
                "MaleRewardItem", "0,1001,5,0", "FemaleRewardItem", "0,2001,3,0|0,2002,1,86400", "RewardResource", "1,1,200,0"));
        }
        // A tier of another activity, which no panel shows.
        rows.Add(Ui.Row<TConf>("Id", 4, "ActivityId", activityId + 1, amountField, 1));
        m_Env.WriteStaticData(rows);

        // The player is female, so each row must show FemaleRewardItem's items and not
        // MaleRewardItem's.
        m_Env.StartGameAsPlayer(1, "Sex", ((int)ESex.Female).ToString());
        Assert.True(TestEnv.RunFramesUntil(() => ActivityLogic.Instance.GetActivityData().TotalOnlineData.TargetStatus != null));

        var go = new GameObject(typeof(TPanel).Name, typeof(RectTransform));
        var panel = go.AddComponent<TPanel>();
        Ui.Set(panel, "m_ActivityId", activityId);
        Ui.Set(panel, "m_ElemContainer", Ui.Child<RectTransform>(go, "Elems"));
        Ui.Set(panel, "m_ElemPrefab", ElemPrefab<TElem>());
        Ui.Set(panel, "m_ActivityDescription", Ui.Child<Text>(go, "Desc"));
        Ui.Set(panel, "m_TimeRange", Ui.Child<Text>(go, "Time"));
        // Each extra Text field is wired under its own name, which also names its child object.
        foreach (string text in texts)
        {
            Ui.Set(panel, text, Ui.Child<Text>(go, text));
        }
        panel.InitUI();
        return panel;
    }

    static TElem ElemPrefab<TElem>() where TElem : MonoBehaviour
    {
        var reward = Ui.Asset("Reward");
        var rewardItem = reward.AddComponent<ActivityRewardItem>();
        Ui.Set(rewardItem, "m_TxtCount", Ui.Child<Text>(reward, "Count"));
        Ui.Set(rewardItem, "m_TxtLeftTime", Ui.Child<Text>(reward, "LeftTime"));
        Ui.Set(rewardItem, "m_ItemIcon", Ui.Child<Image>(reward, "Icon"));

        var go = Ui.Asset("Elem");
        var elem = go.AddComponent<TElem>();
        foreach (string text in new[] { "m_TxtTitle", "m_TxtStatus", "m_TxtBtnDesc" })
        {
            Ui.Set(elem, text, Ui.Child<Text>(go, text));
        }
        Ui.Set(elem, "m_PreCommonRewardItem", reward);
        Ui.Set(elem, "m_RewardParent", Ui.Child<RectTransform>(go, "Rewards"));
        var button = Ui.Child<Button>(go, "Receive");
        button.gameObject.AddComponent<Image>();
        Ui.Set(elem, "m_ReceiveBtn", button);
        Ui.Set(elem, "m_BtnGraySpr", new Sprite());
        Ui.Set(elem, "m_BtnSpr", new Sprite());
        return elem;
    }

    static List<TElem> Rows<TElem>(ActivityDetailBase panel)
    {
        // Reads the panel's private m_Elems list, whose order the tests take as tier order.
        return Ui.Get<List<TElem>>(panel, "m_Elems");
    }

    static string[] Texts<TElem>(List<TElem> rows, string field)
    {
        return rows.ConvertAll(row => Ui.Get<Text>(row, field).text).ToArray();
    }

    static string[] RewardCounts(object row)
    {
        // Reward items come back in child order, with the item rewards first and then the
        // resource, as the recharge test expects.
        var items = Ui.Get<RectTransform>(row, "m_RewardParent").GetComponentsInChildren<ActivityRewardItem>();
        return Array.ConvertAll(items, item => Ui.Get<Text>(item, "m_TxtCount").text);
    }
}
