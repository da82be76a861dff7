/*
 * Tutorial process for the sign-in quest. It accepts the SignIn steps plus the Quest_ClickTaskMenu
 * to Quest_TaskClose range, with its gate starting at Quest_ClickTaskMenu.
 */
using Protocols;

//签到
public class GuideProc_SignIn : GuideProcBase
{
    public GuideProc_SignIn(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        if ((step >= EGuideStep.SignIn_ClickSignInIcon && step <= EGuideStep.SignIn_SignInClose) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;
        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        if(step == EGuideStep.Quest_ClickTaskMenu ||
            step == EGuideStep.SignIn_ClickSignInIcon ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            // A gated step fires only when it equals the gate set through GuideData.ResetNextStep.
            if (step == NextStep)
            {
                DoResponse(step);
            }
            return;
        }

        if (step == EGuideStep.SignIn_SignInClose ||
            step == EGuideStep.SignIn_ConfirmBuff)
        {
            // SignInClose and ConfirmBuff fire even after the quest is completed, while the other
            // SignIn and Quest steps need it unfinished.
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
            return "Điểm danh đã nào";
        }
    }

}//GuideProc_SignIn class
