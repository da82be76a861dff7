/// <summary>
/// Holds only None, 0, so any other value cast to it is unnamed.
/// </summary>
public enum EWeddingTargetObject
{
    None = 0,
}
