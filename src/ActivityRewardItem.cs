/// <summary>
/// One reward of an activity tier: an item view whose count always shows.
/// </summary>
public class ActivityRewardItem : CommonItemBrief
{
    public void InitItem(CommonItemInfo info, bool showLeftTime)
    {
        InitItem(info, showLeftTime, true);
    }
}
