/*
 * Tutorial process for the horn-chat quest. It accepts the HornChat steps and the shared
 * Quest_ClickTaskMenu to Quest_TaskClose range, with its gate starting at Quest_ClickTaskMenu.
 */
using Protocols;

/// <summary>
/// 喇叭聊天
/// </summary>
public class GuideProc_HornChat : GuideProcBase
{
    public GuideProc_HornChat(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        if ((step >= EGuideStep.HornChat_ClickMiniChat && step <= EGuideStep.HornChat_ClickSendBtn) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;

        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        if (step == EGuideStep.Quest_ClickTaskMenu ||
            step == EGuideStep.HornChat_ClickMiniChat ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            // Entry and completion steps need to match the gate, and they return here even when
            // they do not.
            if (step == NextStep)
            {
                DoResponse(step);
            }
            return;
        }

        // The remaining HornChat and Quest steps fire only while the quest is not completed.
        if (!QuestIsCompleted)
        {
            DoResponse(step);
        }
    }

    public override string TaskDesc
    {
        get
        {
            return "Thử chat bằng loa lớn nhé";
        }
    }

}//GuideProc_HornChat class
