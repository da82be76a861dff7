/// <summary>
/// The stage of a match as parsed from the stage data (MatchLogic.MatchStageData): tempo and dance offset,
/// plus what each mode adds.
/// </summary>
public abstract class MatchStageBase
{
    protected float m_fBPM = 0f;
    protected float m_fDance = 0f;

    /// <summary>
    /// Beats per minute of the song.
    /// </summary>
    public float BPM { get { return m_fBPM; } }
    /// <summary>
    /// Seconds added to the position of every dance move.
    /// </summary>
    public float Dance { get { return m_fDance; } }

    public abstract void ParseStageData(string stageData);
}
