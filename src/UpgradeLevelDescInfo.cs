/// <summary>
/// Value type pairing an EUpgradeDescType with title and content strings; its default DescType, 0,
/// matches no member.
/// </summary>
public struct UpgradeLevelDescInfo
{
    public EUpgradeDescType DescType;
    public string Title;
    public string Content;
}
