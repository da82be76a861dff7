/*
 * Carries CurrentPage, TotalPage, a group type and a PlayerBaseInfo list; in a default struct, the
 * list reference is null.
 */
using System.Collections.Generic;
using Protocols;

public struct InvitationNetModel
{
    public int CurrentPage;
    public int TotalPage;
    public EInvitationGroupType GroupType;
    public List<PlayerBaseInfo> PlayerInfoList;
}
