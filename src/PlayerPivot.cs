using UnityEngine;

/// <summary>
/// The player's turning pivot; parts hung on the body root hang on it.
/// </summary>
public class PlayerPivot : MonoBehaviour
{
    private Transform m_PlayerRot = null;

    public Transform PlayerRot
    {
        get { return m_PlayerRot; }
    }

    void Awake()
    {
        m_PlayerRot = new GameObject("PlayerRot").transform;
        m_PlayerRot.SetParent(transform, false);
    }
}
