/*
 * Tutorial process for the create-room quest. It starts its gate at Quest_ClickTaskMenu and fires
 * accepted steps through DoResponse.
 */
using Protocols;

/// <summary>
/// 创建房间任务 
/// </summary>
public class GuideProc_CreateRoom : GuideProcBase
{
    public GuideProc_CreateRoom(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        // The first range covers a single step, CreateWaitRoom_ClickCreate, and the second covers
        // the shared Quest_ClickTaskMenu to Quest_TaskClose values.
        if ((step >= EGuideStep.CreateWaitRoom_ClickCreate && step <= EGuideStep.CreateWaitRoom_ClickCreate) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;
        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        if (step == EGuideStep.Quest_ClickTaskMenu ||
            step == EGuideStep.CreateWaitRoom_ClickCreate ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            // Gated steps fire only when they equal NextStep, which only ResetNextStep changes
            // after construction. Everything else fires while the quest is unfinished.
            if (step == NextStep)
            {
                DoResponse(step);
            }
            return;
        }

        //非关闭情况, 任务没完成即可进入
        if (!QuestIsCompleted)
        {
            DoResponse(step);
        }
    }

    public override string TaskDesc
    {
        get
        {
            return "Thử tự tạo phòng nhé";
        }
    }

}//GuideProc_CreateRoom class
