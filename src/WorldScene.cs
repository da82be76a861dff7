using UnityEngine;

/// <summary>
/// The world scene's own behaviour, beside MSceneBehaviour.
/// </summary>
public class WorldScene : MonoBehaviour
{
}
