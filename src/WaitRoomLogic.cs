/// <summary>
/// WaitRoomLogic.
/// </summary>
public class WaitRoomLogic
{
}
