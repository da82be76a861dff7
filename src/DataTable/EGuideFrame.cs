namespace DataTable
{
    /// <summary>
    /// The UI frame a guide hint is attached to; None means no frame.
    /// </summary>
    public enum EGuideFrame
    {
        None = 0,
        GameHall = 1,
        Activity = 2,
        Mall = 3,
    }
}
