/// <summary>
/// Four envelope states numbered 0 to 3; NotFinish, 0, is the default.
/// </summary>
public enum EnvelopeState
{
    NotFinish = 0,
    Received = 1,
    Complete = 2,
    Finished = 3,
}
