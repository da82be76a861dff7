namespace Protocols
{
    /// <summary>
    /// Which group of players an invitation list page holds.
    /// </summary>
    public enum EInvitationGroupType
    {
    }
}
