/// <summary>
/// Base of the logic singletons: each attaches the processers of its messages.
/// </summary>
public abstract class LogicModule
{
    public virtual void RegistLogicMsg()
    {
    }

    public virtual void ClearLogicData()
    {
    }

    protected void AttachLogicMsgProcesser(ushort protoId, NetMsgProcesser processer)
    {
        ClientNet.AttachMsgProcesser(protoId, processer);
    }
}
