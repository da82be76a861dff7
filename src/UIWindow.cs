using UnityEngine;

/// <summary>
/// Base of the windows that UIManager opens.
/// </summary>
public abstract class UIWindow : MonoBehaviour
{
}
