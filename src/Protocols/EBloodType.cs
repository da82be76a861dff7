namespace Protocols
{
    /// <summary>
    /// A player's blood type, as the server's attribute "Blood" numbers it.
    /// </summary>
    public enum EBloodType
    {
    }
}
