using UnityEngine;

/// <summary>
/// The object Unity starts: it registers the logic modules, connects and pumps the network.
/// </summary>
public class GameMain : MonoBehaviour
{
}
