/*
 * Tutorial process for the shopping quest. Its gate starts at Quest_ClickTaskMenu, and allowed
 * steps reach the registered callbacks through DoResponse.
 */
using Protocols;


//商场购物
public class GuideProc_ShoppingMall : GuideProcBase
{
  public GuideProc_ShoppingMall(QuestInfoBody info)
    {
        QuestInfo = info;
        NextStep = EGuideStep.Quest_ClickTaskMenu;
    }

    public override bool IsValid(EGuideStep step)
    {
        // The first range covers every enum value from Mall_ClickMall to ShoppingCart_ClickPayBtn,
        // so it includes both the Mall and the ShoppingCart steps.
        if ((step >= EGuideStep.Mall_ClickMall && step <= EGuideStep.ShoppingCart_ClickPayBtn) ||
            (step >= EGuideStep.Quest_ClickTaskMenu && step <= EGuideStep.Quest_TaskClose))
            return true;

        return false;
    }

    public override void Trigger(EGuideStep step)
    {
        if (step == EGuideStep.Quest_ClickTaskMenu ||
            step == EGuideStep.Mall_ClickMall ||
            step == EGuideStep.Quest_CompleteTaskMenu ||
            step == EGuideStep.Quest_TaskTitle ||
            step == EGuideStep.Quest_CompleteTask)
        {
            // Only Mall_ClickMall and the listed Quest steps are gated; the rest fire while the
            // quest is unfinished.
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
            return "Tới Shop mua đồ nào";
        }
    }

}//GuideProc_ShoppingMall class
