using StaticData;

/// <summary>
/// The game's texts by key, read from the SystemTipsEntry table.
/// </summary>
public static class SystemTips
{
    /// <summary>
    /// The text of key with {0}, {1}... filled from args; an unknown key returns the key itself.
    /// </summary>
    public static string GetTipsContent(string key, params string[] args)
    {
        string text = GetText(key);
        for (int i = 0; i < args.Length; i++)
        {
            text = text.Replace("{" + i + "}", args[i]);
        }
        return text;
    }

    /// <summary>
    /// The introduction text of a window or feature (same table).
    /// </summary>
    public static string GetIntroContent(string key)
    {
        return GetText(key);
    }

    private static string GetText(string key)
    {
        foreach (SystemTipsEntry entry in StaticDataVisitor.Instance.GetDataEnumerator<SystemTipsEntry>())
        {
            if (entry.Key == key)
            {
                return entry.Text;
            }
        }
        return key;
    }
}
