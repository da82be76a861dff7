/// <summary>
/// The step the tutorial is at. None (0) is before any step.
/// </summary>
public enum ENoviceTeachStep
{
    None = 0,
    OsuPractice = 1,
}
