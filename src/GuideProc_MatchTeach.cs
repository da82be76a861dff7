/*
 * Tutorial process for the match-and-teach quest. It accepts the MatchTeach steps plus the
 * Quest_ClickTaskMenu to Quest_TaskClose range, with its gate starting at Quest_ClickTaskMenu.
 */
using Protocols;

/// <summary>
/// 匹配并学习 引导流程
/// </summary>
public class GuideProc_MatchTeach : GuideProcBase
{
    public GuideProc_MatchTeach(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        if ((step >= EGuideStep.MatchTeach_ClickSetIcon && step <= EGuideStep.MatchTeach_ClickTeachBtn) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;
        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        if (step == EGuideStep.Quest_ClickTaskMenu ||
            step == EGuideStep.MatchTeach_ClickSetIcon ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            // Listed steps fire only when equal to the gate; GuideData.ResetNextStep is what moves
            // it.
            if (step == NextStep)
            {
                DoResponse(step);
            }
            return;
        }

        //非关闭情况, 任务没完成即可进入
        if (!QuestIsCompleted)
        {
            // MatchTeach_SelectTeachTab, MatchTeach_ClickTeachBtn and the ungated Quest steps fire
            // only while the quest is unfinished.
            DoResponse(step);
        }
    }

    public override string TaskDesc
    {
        get
        {
            return "Tới học nhảy các chế độ nhé";
        }
    }

}//GuideProc_MatchTeach class
