/*
 * Tutorial process for the seven-day-target quest. It accepts the SevenDayTarget steps plus the
 * shared Quest_ClickTaskMenu to Quest_TaskClose range, and it fires a step through DoResponse only
 * when the rules in Trigger allow it.
 */
using Protocols;


//活动7日目标
public class GuideProc_7DayTarget : GuideProcBase
{
    public GuideProc_7DayTarget(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        if ((step >= EGuideStep.SevenDayTarget_ClickAC && step <= EGuideStep.SevenDayTarget_ACClose) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;
        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        // Listed steps fire only when they equal the gate that GuideData.ResetNextStep sets. They
        // return here whether or not the gate matches.
        if (step == EGuideStep.Quest_ClickTaskMenu ||                       //不受当前进度影响 必须返回正常进度
            step == EGuideStep.SevenDayTarget_ClickAC ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            if (step == NextStep)
            {
                DoResponse(step);
            }
            return;
        }

        //关闭活动界面任何时刻都可以关闭
        if (step == EGuideStep.SevenDayTarget_ACClose)
        {
            // ACClose fires even after the quest is completed, while every other accepted step
            // needs the quest unfinished.
            DoResponse(step);
        }
        else
        {
            //非关闭情况, 任务没完成即可进入
            if (!QuestIsCompleted)
            {
                DoResponse(step);
            }
        }
    }

    public override string TaskDesc
    {
        get
        {
            return "Hoàn thành ngày đầu trong Mục tiêu 7 ngày nào";
        }
    }

}//GuideProc_7DayTarget class
