/*
 * Tutorial process for the outfit-change quest, built by GuideData.CreateGuideProc with its gate
 * at Quest_ClickTaskMenu. It accepts the ChangeCloth steps plus the Quest_ClickTaskMenu to
 * Quest_TaskClose range.
 */
using Protocols;

//换装
public class GuideProc_ChangeCloth : GuideProcBase
{
    public GuideProc_ChangeCloth(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        if ((step >= EGuideStep.ChangeCloth_ClickBagMenu && step <= EGuideStep.ChangeCloth_SaveCloth) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;
        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        // Listed steps fire only when they equal the gate. Until GuideData.ResetNextStep moves the
        // gate, only Quest_ClickTaskMenu among them can pass.
        if(step == EGuideStep.Quest_ClickTaskMenu || 
            step == EGuideStep.ChangeCloth_ClickBagMenu ||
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

        //非关闭情况, 任务没完成即可进入
        if (!QuestIsCompleted)
            {
                // Every other accepted step fires only while the quest is not completed.
                DoResponse(step);
            }
    }

    public override string TaskDesc
    {
        get
        {
            return "Mặc thử đồ mới toanh nào! ";
        }
    }

}//GuideProc_ChangeCloth class
