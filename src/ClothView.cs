using UnityEngine;

/// <summary>
/// The mall's cloth list: one ClothItem is selected at a time.
/// </summary>
public class ClothView : MonoBehaviour
{
    private ClothItem m_SelectedItem;

    public void OnClothItemSelected(ClothItem item, bool selected)
    {
        if (selected)
        {
            if (m_SelectedItem != null && m_SelectedItem != item)
            {
                m_SelectedItem.IsItemSelected = false;
            }
            m_SelectedItem = item;
        }
    }
}
