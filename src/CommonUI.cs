using UnityEngine;

/// <summary>
/// The shared controls that every window attaches or calls.
/// </summary>
public class CommonUI : MonoBehaviour
{
}
