/// <summary>
/// Rank item kinds 0 to 2, visible only inside its assembly, with None as the default 0.
/// </summary>
internal enum ERankItemType
{
    None = 0,
    Record = 1,
    Rank = 2,
}
