using UnityEngine;

/// <summary>
/// A player in the world: its attributes, body, fitting and animation.
/// </summary>
public class GamePlayer : MonoBehaviour
{
}
