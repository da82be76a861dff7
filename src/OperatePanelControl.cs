/// <summary>
/// The panel of actions on another player (chat, friend, invite...), opened on that player.
/// </summary>
public class OperatePanelControl : AttachPointCommonUI
{
    public void InitView(EOperateFromType fromType, object fromData, ulong roleId)
    {
        gameObject.SetActive(true);
    }
}
