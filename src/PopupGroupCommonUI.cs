using UnityEngine;

/// <summary>
/// A shared control whose popups (one child each) can all be hidden at once.
/// </summary>
public class PopupGroupCommonUI : MonoBehaviour
{
    public void HideAll()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
