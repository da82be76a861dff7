using Protocols;

/// <summary>
/// 任务引导流程基类
/// </summary>
public abstract class GuideProcBase
{
    //回调
    //表现内容及顺序
    //步骤合法性
    //流程前进时机
    protected EGuideStep NextStep { get; set; }
    /// <summary>
    /// Replaced by AddGuideProc on each quest update; QuestIsCompleted always reads the latest
    /// value.
    /// </summary>
    public QuestInfoBody QuestInfo { get; set; }
    public abstract bool IsValid(EGuideStep step);
    public abstract void Trigger(EGuideStep step);
    public void ResetNextStep(EGuideStep step)
    {
        NextStep = step;
    }

    /// <summary>
    /// Both gates must pass: the step must belong to this proc and have a registered handler.
    /// Otherwise CurrentStep stays unchanged.
    /// </summary>
    protected void DoResponse(EGuideStep step)
    {
        if (IsValid(step) && GuideData.Instance.Responses.ContainsKey(step))
        {
            GuideData.Instance.NextStep(step);
            GuideData.Instance.Responses[step]();
        }
    }
    protected bool QuestIsCompleted 
    { 
        get
        {
            // Completed is the same value that AddGuideProc treats as a re-trigger into the
            // completion flow.
            return QuestInfo.Status == (byte)AcceptedQuestStatus.Completed;
        }
    }

    public virtual string TaskDesc
    {
        get
        {
            return "Chi tiết nhiệm vụ ";
        }
    }
}
