/*
 * Tutorial process for the room-settings quest. It accepts the SetWaitRoom steps plus the shared
 * Quest_ClickTaskMenu to Quest_TaskClose range, and it starts its gate at Quest_ClickTaskMenu.
 */
using Protocols;


//设置房间
public class GuideProc_SetRoom : GuideProcBase
{
    public GuideProc_SetRoom(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        if ((step >= EGuideStep.SetWaitRoom_ClickSelect && step <= EGuideStep.SetWaitRoom_ClickStart) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;

        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        // Unlike the other processes, both the first and the last SetWaitRoom step are gated, so
        // SetWaitRoom_ClickStart fires only after ResetNextStep has set the gate to it.
        if (step == EGuideStep.Quest_ClickTaskMenu ||
            step == EGuideStep.SetWaitRoom_ClickSelect ||
            step == EGuideStep.SetWaitRoom_ClickStart ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            if(step == NextStep)
            {
                DoResponse(step);
            }
            return;
        }

        if (!QuestIsCompleted)
        {
            // Other accepted steps need the quest unfinished.
            DoResponse(step);
        }
    }

    public override string TaskDesc
    {
        get
        {
            return "Thử thiết lập phòng nhé";
        }
    }

}//GuideProc_SetRoom class
