using System;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 18: the achievement list of another player, compared with the local player's.
/// </summary>
public class AchievementTests : IDisposable
{
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    [Fact]
    public void OtherPlayersListSortsCompletedFirstAndShowsTheCompareColumn()
    {
        var confs = new List<AchievementConf>();
        for (int id = 1; id <= 4; id++)
        {
            // Priority is 10 - id, so A1 to A4 get 9, 8, 7 and 6, and only A3 has a medal.
            confs.Add(Ui.Row<AchievementConf>("Id", id, "Name", "A" + id, "Type", 0, "MedalId", id == 3 ? 7 : 0, "Priority", 10 - id));
        }
        m_Env.WriteStaticData(confs);
        // The local player has completed A2 only.
        m_Env.StartServer().GetState<ActivityState>().Achievements.Add(new AchievementItem { achievementId = 2, flag = EAchievementFlag.Completed });
        m_Env.StartGame();
        Assert.True(TestEnv.RunFramesUntil(() => AchievementLogic.Instance.IsCompleted(2)));

        var view = BuildView();
        view.SetViewVisible(true);
        // The other player has completed A2 and A3, with A3 earlier (date 100 against 200), and
        // has not completed A1 or A4.
        view.RefreshView(new List<AchievementItem>
        {
            new AchievementItem { achievementId = 1 },
            new AchievementItem { achievementId = 2, flag = EAchievementFlag.Completed, completeDate = 200 },
            new AchievementItem { achievementId = 3, flag = EAchievementFlag.Completed, completeDate = 100 },
            new AchievementItem { achievementId = 4 },
        }, false);

        // Completed by date, then the rest by priority (A4 is 6, A1 is 9).
        var rows = Ui.Get<Transform>(view, "m_Parent").GetComponentsInChildren<AchievementTipItemBase>();
        Assert.Equal(new[] { "A3", "A2", "A4", "A1" }, Array.ConvertAll(rows, row => Ui.Get<Text>(row, "m_NameTxt").text));
        var simple = Ui.Get<Transform>(view, "m_SimpleItemParent").GetComponentsInChildren<SimpleAchievementItem>();
        Assert.Equal(new[] { "A3", "A2", "A4", "A1" }, Array.ConvertAll(simple, row => Ui.Get<Text>(row, "m_NameTxt").text));
        // The simple column marks completion by the local player, so only A2 is ticked, even
        // though the other player has also completed A3.
        Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(simple, row => Ui.Get<GameObject>(row, "m_CompletedObj").activeSelf));
        // simple[0] is A3, the only config with a MedalId.
        Assert.True(Ui.Get<GameObject>(simple[0], "m_MedalObj").activeSelf);
        Assert.True(Ui.Get<GameObject>(view, "m_CompareObj").activeSelf);
        Assert.Equal(397f, Ui.Get<ScrollRect>(view, "m_MyScrollRect").GetComponent<RectTransform>().sizeDelta.x);

        view.SetViewVisible(false);
        StandIn.RunFrame();
        // Passing true includes inactive children, so an empty result means the rows were removed,
        // not merely hidden.
        Assert.Empty(Ui.Get<Transform>(view, "m_Parent").GetComponentsInChildren<AchievementTipItemBase>(true));
    }

    static AchievementInfoView BuildView()
    {
        var row = Ui.Asset("Row");
        var tip = row.AddComponent<AchievementTipItemBase>();
        Ui.Set(tip, "m_NameTxt", Ui.Child<Text>(row, "Name"));
        Ui.Set(tip, "m_CompletedObj", Ui.Child<RectTransform>(row, "Done").gameObject);

        var simpleRow = Ui.Asset("SimpleRow");
        var simple = simpleRow.AddComponent<SimpleAchievementItem>();
        Ui.Set(simple, "m_NameTxt", Ui.Child<Text>(simpleRow, "Name"));
        Ui.Set(simple, "m_MedalObj", Ui.Child<RectTransform>(simpleRow, "Medal").gameObject);
        Ui.Set(simple, "m_CompletedObj", Ui.Child<RectTransform>(simpleRow, "Done").gameObject);

        var go = new GameObject("AchievementInfoView", typeof(RectTransform));
        // The root starts inactive so that every field of the view is set before it is first
        // enabled.
        go.SetActive(false);
        var view = go.AddComponent<AchievementInfoView>();
        var myScroll = Ui.Child<ScrollRect>(go, "MyScroll");
        var simpleScroll = Ui.Child<ScrollRect>(go, "SimpleScroll");
        Ui.Set(view, "m_MyScrollRect", myScroll);
        Ui.Set(view, "m_SimpleScrollRect", simpleScroll);
        Ui.Set(view, "m_Parent", Ui.Child<RectTransform>(myScroll.gameObject, "Content"));
        Ui.Set(view, "m_SimpleItemParent", Ui.Child<RectTransform>(simpleScroll.gameObject, "Content"));
        Ui.Set(view, "m_AchievementPrebs", new[] { row });
        Ui.Set(view, "m_SimpleAchievementPreb", simpleRow);
        Ui.Set(view, "m_CompareObj", Ui.Child<RectTransform>(go, "Compare").gameObject);
        return view;
    }
}
