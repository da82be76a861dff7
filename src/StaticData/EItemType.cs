namespace StaticData
{
    public enum EItemType
    {
        None = 0,
        Max,
    }
}
