/// <summary>
/// Keeps the step the tutorial is at.
/// </summary>
public class NoviceTeachLogic
{
    private static NoviceTeachLogic s_Instance;
    public static NoviceTeachLogic Instance { get { return s_Instance ?? (s_Instance = new NoviceTeachLogic()); } }

    private ENoviceTeachStep m_CurrentStep = ENoviceTeachStep.None;
    public ENoviceTeachStep CurrentStep
    {
        get { return m_CurrentStep; }
        set { m_CurrentStep = value; }
    }
}
