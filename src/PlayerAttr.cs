using UnityEngine;

/// <summary>
/// The player's attributes, on the player's object.
/// </summary>
public class PlayerAttr : MonoBehaviour
{
    private PlayerAttrData m_AttrData = null;

    public PlayerAttrData AttrData
    {
        get { return m_AttrData; }
        set { m_AttrData = value; }
    }
}
