/// <summary>
/// Value type holding receiver and sender ids and names, a message, and an IsReceive flag.
/// </summary>
public struct ExpressLoveModel
{
    public ulong ToId;
    public string ToName;
    public ulong FromId;
    public string FromName;
    public string ApplyMsg;
    public bool IsReceive;
}
