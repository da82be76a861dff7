/*
 * Tutorial process for the dance-lobby quest. Its gate starts at Quest_ClickTaskMenu, and accepted
 * steps reach the registered callbacks through DoResponse.
 */
using Protocols;
using UnityEngine;


//舞步大厅
public class GuideProc_DanceLobby : GuideProcBase
{
	 public GuideProc_DanceLobby(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        // The first range is the single step DanceLobby_ClickLobby. Because that step is also
        // gated below, the unfinished-quest branch only ever sees Quest_* steps.
        if ((step >= EGuideStep.DanceLobby_ClickLobby && step <= EGuideStep.DanceLobby_ClickLobby) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;
        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        if (step == EGuideStep.Quest_ClickTaskMenu ||
            step == EGuideStep.DanceLobby_ClickLobby ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            // A gated step fires only when it matches the gate set through
            // GuideData.ResetNextStep.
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
            return "Tới sảnh nhảy xem nhé";
        }
    }

}//GuideProc_DanceLobby class
