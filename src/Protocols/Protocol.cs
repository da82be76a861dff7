namespace Protocols
{
    /// <summary>
    /// One whole message: its id and its decoded body.
    /// </summary>
    public class Protocol
    {
    }
}
