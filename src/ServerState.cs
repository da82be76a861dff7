/// <summary>
/// ServerState_Close is 1 and listed last; the others are 101 to 103, and none is 0.
/// </summary>
public enum ServerState
{
    ServerState_Free = 101,
    ServerState_Busy = 102,
    ServerState_Full = 103,
    ServerState_Close = 1,
}
