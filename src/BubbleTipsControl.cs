using UnityEngine;

/// <summary>
/// The floating tip that shows a short text for a moment.
/// </summary>
public class BubbleTipsControl : MonoBehaviour
{
    /// <summary>
    /// The last text pushed.
    /// </summary>
    public string LastText { get; private set; }

    public void Push(string text, bool top = true)
    {
        LastText = text;
        Debug.Log("BubbleTips: " + text);
    }
}
