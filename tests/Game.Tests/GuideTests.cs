/*
 * Exercises the GuideData singleton, which tracks one guide quest and fires a registered response
 * only when a step is both the expected next step and allowed by the quest's status. Each test
 * starts from Restart, which clears the singleton and registers, for every EGuideStep, a response
 * that appends that step to m_Fired, so the assertions compare m_Fired with the steps expected to
 * pass both gates. Show imitates the UI by calling ResetNextStep before Trigger, while a bare
 * Trigger checks the NextStep gate. Dispose clears the singleton again because its state outlives
 * each test instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTable;
using Protocols;
using Xunit;

public class GuideTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each Fact, so every test gets its own environment, released
    /// in Dispose.
    /// </summary>
    TestEnv m_Env = new TestEnv();
    /// <summary>
    /// The steps whose responses actually ran, in firing order.
    /// </summary>
    List<EGuideStep> m_Fired = new List<EGuideStep>();

    public GuideTests()
    {
        Restart();
    }

    /// <summary>
    /// No quest tracked, and every step has a response that records it.
    /// </summary>
    void Restart()
    {
        // The singleton keeps its tracked quest and responses between tests, so it is emptied
        // before the responses are registered again.
        GuideData.Instance.ClearData();
        m_Fired.Clear();
        foreach (EGuideStep step in Enum.GetValues(typeof(EGuideStep)))
        {
            // Each lambda captures this local, so each response records the step it was registered
            // for.
            EGuideStep s = step;
            GuideData.Instance.RegisterResponse(s, () => m_Fired.Add(s));
        }
    }

    public void Dispose()
    {
        GuideData.Instance.ClearData();
        m_Env.Dispose();
    }

    /// <summary>
    /// Only TemplateId and Status are set, which are the two fields the tests vary.
    /// </summary>
    static QuestInfoBody Quest(int templateId, byte status)
    {
        return new QuestInfoBody { TemplateId = templateId, Status = status };
    }

    /// <summary>
    /// The UI resets NextStep to each entry step it shows, then triggers it.
    /// </summary>
    static void Show(EGuideStep step)
    {
        // Without the reset, Trigger on a step that is not the current NextStep fires nothing, as
        // the bare Trigger in the gating test shows.
        GuideData.Instance.ResetNextStep(step);
        GuideData.Instance.Trigger(step);
    }

    [Fact]
    public void SignInQuestFiresItsStepsInOrderWithHints()
    {
        GuideData guide = GuideData.Instance;
        // An InProgress SignIn quest becomes the tracked guide quest.
        guide.AddGuideProc(Quest((int)EGuideQuestId.SignIn, (byte)AcceptedQuestStatus.InProgress));
        Assert.Equal((int)EGuideQuestId.SignIn, guide.GetCurGuideTemplateId());

        // The expected order is two fixed menu steps, then the two steps GetNextStep chains from
        // Quest_TaskTitle and Quest_TaskDesc, and then the sign-in chain.
        var flow = new List<EGuideStep> { EGuideStep.Quest_ClickTaskMenu, EGuideStep.Quest_TaskTitle };
        flow.Add(guide.GetNextStep(EGuideStep.Quest_TaskTitle));
        flow.Add(guide.GetNextStep(EGuideStep.Quest_TaskDesc));
        flow.Add(EGuideStep.SignIn_ClickSignInIcon);
        // The loop follows GetNextStep from SignIn_ClickSignInIcon and ends only when the chain
        // reaches SignIn_SignInClose.
        while (flow[flow.Count - 1] != EGuideStep.SignIn_SignInClose)
        {
            flow.Add(guide.GetNextStep(flow[flow.Count - 1]));
        }
        foreach (EGuideStep step in flow)
        {
            // Showing each step in order must move CurrentStep to it and fire it, so m_Fired ends
            // up equal to flow.
            Show(step);
            Assert.Equal(step, guide.CurrentStep);
        }
        Assert.Equal(flow, m_Fired);
        // The fourth entry, chained from Quest_TaskDesc, must be the task close step.
        Assert.Equal(EGuideStep.Quest_TaskClose, flow[3]);
        // Max maps to itself and marks the end of any chain.
        Assert.Equal(EGuideStep.Max, guide.GetNextStep(EGuideStep.Max));

        Assert.Equal("Điểm danh đã nào", guide.GetGuideBodysByStep(EGuideStep.Quest_TaskDesc)[0].Desc);
        // SetWaitRoom_SelectDesc has three hint bodies, and only the first is a countdown.
        List<GuideBody> select = guide.GetGuideBodysByStep(EGuideStep.SetWaitRoom_SelectDesc);
        Assert.Equal(3, select.Count);
        Assert.True(select[0].IsCountdown && !select[1].IsCountdown);
        // The two bodies of NTBeatup_MixClickFirst are distinct objects with the same text, and
        // only the first may be forced.
        List<GuideBody> mix = guide.GetGuideBodysByStep(EGuideStep.NTBeatup_MixClickFirst);
        Assert.Equal(2, mix.Count);
        Assert.NotSame(mix[0], mix[1]);
        Assert.Equal(mix[0].Desc, mix[1].Desc);
        Assert.False(mix[1].IsForce);

        // Removing the tracked quest leaves template id 0, meaning no guide quest.
        guide.RemoveGuideProc((int)EGuideQuestId.SignIn);
        Assert.Equal(0, guide.GetCurGuideTemplateId());
    }

    [Fact]
    public void StepsAreGatedByNextStepAndQuestStatus()
    {
        GuideData guide = GuideData.Instance;
        int id = (int)EGuideQuestId.SevenDayTarget;
        guide.AddGuideProc(Quest(id, (byte)AcceptedQuestStatus.InProgress));

        guide.Trigger(EGuideStep.SevenDayTarget_ClickAC);           // NextStep is still the task menu
        Assert.Empty(m_Fired);
        // Show resets NextStep to ClickAC and fires it; ClickRewardBtn then fires from a bare
        // Trigger, so firing a step advances NextStep along its chain.
        Show(EGuideStep.SevenDayTarget_ClickAC);
        guide.Trigger(EGuideStep.SevenDayTarget_ClickRewardBtn);
        Assert.Equal(new[] { EGuideStep.SevenDayTarget_ClickAC, EGuideStep.SevenDayTarget_ClickRewardBtn }, m_Fired);

        // Completing the quest re-triggers the completion menu and stops all but the close step.
        m_Fired.Clear();
        // Re-adding the same template id with Completed replaces its status, and this call itself
        // fires Quest_CompleteTaskMenu.
        guide.AddGuideProc(Quest(id, (byte)AcceptedQuestStatus.Completed));
        guide.Trigger(EGuideStep.SevenDayTarget_ClickRewardBtn);
        guide.Trigger(EGuideStep.SevenDayTarget_ACClose);
        Assert.Equal(new[] { EGuideStep.Quest_CompleteTaskMenu, EGuideStep.SevenDayTarget_ACClose }, m_Fired);
        Assert.Equal(EGuideStep.SevenDayTarget_ACClose, guide.CurrentStep);

        // The horn chat quest (147) is tracked but its completion does not re-trigger; unknown quests are ignored.
        m_Fired.Clear();
        guide.RemoveGuideProc(id);
        // 9999 is not a guide quest, so nothing is tracked and the id stays 0.
        guide.AddGuideProc(Quest(9999, (byte)AcceptedQuestStatus.Completed));
        Assert.Equal(0, guide.GetCurGuideTemplateId());
        guide.AddGuideProc(Quest(147, (byte)AcceptedQuestStatus.Completed));
        Assert.Equal(147, guide.GetCurGuideTemplateId());
        Assert.Empty(m_Fired);
    }

    [Fact]
    public void EachStepReachesOnlyItsOwnQuestAndTutorialStepsReachNone()
    {
        // ShoppingMall owns two prefixes, because its chain runs through both mall and cart steps.
        var prefixes = new Dictionary<EGuideQuestId, string[]>
        {
            { EGuideQuestId.MatchTeach, new[] { "MatchTeach_" } },
            { EGuideQuestId.DanceLobby, new[] { "DanceLobby_" } },
            { EGuideQuestId.CreateWaitRoom, new[] { "CreateWaitRoom_" } },
            { EGuideQuestId.SetWaitRoom, new[] { "SetWaitRoom_" } },
            { EGuideQuestId.SignIn, new[] { "SignIn_" } },
            { EGuideQuestId.SevenDayTarget, new[] { "SevenDayTarget_" } },
            { EGuideQuestId.ChangeCloth, new[] { "ChangeCloth_" } },
            { EGuideQuestId.HornChat, new[] { "HornChat_" } },
            { EGuideQuestId.ShoppingMall, new[] { "Mall_", "ShoppingCart_" } },
        };
        EGuideStep[] steps = (EGuideStep[])Enum.GetValues(typeof(EGuideStep));
        foreach (KeyValuePair<EGuideQuestId, string[]> quest in prefixes)
        {
            // Restarting for each quest stops the previous quest and its fired steps from leaking
            // into this check.
            Restart();
            GuideData.Instance.AddGuideProc(Quest((int)quest.Key, (byte)AcceptedQuestStatus.InProgress));
            foreach (EGuideStep step in steps)
            {
                // Every step is shown in enum order, but only Quest_ steps and the tracked quest's
                // own prefixed steps may fire.
                Show(step);
            }
            // The expected sequence keeps enum order, which matches the order of the Show loop.
            var expected = steps.Where(s => s.ToString().StartsWith("Quest_") || quest.Value.Any(p => s.ToString().StartsWith(p)));
            Assert.Equal(expected, m_Fired);
        }

        // A countdown hint moves on by itself to the next step, which must be the same quest's.
        foreach (EGuideStep step in steps.Where(s => GuideData.Instance.GetGuideBodysByStep(s)[0].IsCountdown))
        {
            // The filter reads the first hint body of every step, so each step is expected to have
            // at least one body.
            string next = GuideData.Instance.GetNextStep(step).ToString();
            // The prefix keeps the underscore: SevenDayTarget_ClickAC has its '_' at index 14, so
            // Substring(0, 15) gives "SevenDayTarget_".
            string prefix = step.ToString().Substring(0, step.ToString().IndexOf('_') + 1);
            // A mall countdown may hand over to a ShoppingCart_ step, since both belong to
            // ShoppingMall; the message names both steps on failure.
            Assert.True(next.StartsWith(prefix) || (prefix == "Mall_" && next.StartsWith("ShoppingCart_")), step + " -> " + next);
        }
    }
}
