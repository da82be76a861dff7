/// <summary>
/// The Momo account of the local player: its membership.
/// </summary>
public class MMUserData
{
    //是否陌陌会员
    public bool IsMMVIP { get; set; }

    //陌陌会员等级
    public int MMVIPLevel { get; set; }
}
