using UnityEngine;

/// <summary>
/// The behaviour on the current scene's root object.
/// </summary>
public class MSceneBehaviour : MonoBehaviour
{
}
