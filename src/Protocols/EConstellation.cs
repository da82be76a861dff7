namespace Protocols
{
    /// <summary>
    /// A player's star sign, as the server's attribute "Constell" numbers it.
    /// </summary>
    public enum EConstellation
    {
    }
}
