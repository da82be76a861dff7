/// <summary>
/// The text of a tips box.
/// </summary>
public class TipsBoxContent
{
    public string Content;
    public string Title;
    /// <summary>
    /// The button's own text; null keeps the default.
    /// </summary>
    public string BtnText;

    public TipsBoxContent(string content, string title, string btnText = null)
    {
        Content = content;
        Title = title;
        BtnText = btnText;
    }
}
