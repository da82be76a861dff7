/// <summary>
/// Value type bundling an invite: the inviter's name and id plus the JoinDG id, name, badge index
/// and level fields.
/// </summary>
public struct InviteInfor
{
    public string FromRoleName;
    public uint JoinDGId;
    public string JoinDGName;
    public int BradgeIndex;
    public string DGLevel;
    public ulong InviterId;
}
