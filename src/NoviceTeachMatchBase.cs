/// <summary>
/// Base of the tutorial match windows: the local player is the only dancer and practises on the notes.
/// </summary>
public abstract class NoviceTeachMatchBase : MatchControlBase
{
    /// <summary>
    /// The tutorial's notes take the player's input themselves, so preparing the operator only starts the practice.
    /// </summary>
    protected override void OnPrepareOperator()
    {
        NoviceTeachLogic.Instance.CurrentStep = ENoviceTeachStep.OsuPractice;
    }
}
