namespace DataTable
{
    /// <summary>
    /// Which side of its anchor a guide hint's arrow and text point to.
    /// </summary>
    public enum EGuideDirection
    {
        Up,
        Down,
        Left,
        Right,
    }
}
