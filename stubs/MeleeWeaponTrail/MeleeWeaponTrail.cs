// Stands in for the third-party MeleeWeaponTrail asset script.
using UnityEngine;

/// <summary>
/// Stands in for the third-party MeleeWeaponTrail asset script: the trail object it draws into.
/// </summary>
public class MeleeWeaponTrail : MonoBehaviour
{
    public GameObject _trailObject;

    void Start()
    {
        _trailObject = new GameObject("Trail");
    }
}
