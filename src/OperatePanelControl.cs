/// <summary>
/// The panel of actions on another player (chat, friend, invite...), opened on that player.
/// </summary>
public class OperatePanelControl : AttachPointCommonUI
{
    public EOperateFromType FromType { get; private set; }
    public ulong RoleId { get; private set; }

    public void InitView(EOperateFromType fromType, object fromData, ulong roleId)
    {
        FromType = fromType;
        RoleId = roleId;
        gameObject.SetActive(true);
    }
}
