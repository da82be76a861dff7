using System.Collections.Generic;
using Protocols;
using UnityEngine;

/// <summary>
/// The exhibition hall's wardrobe page: an ExhibitionItem for each costume of the chosen sex, level and group.
/// </summary>
public class ExhibitionView : MonoBehaviour
{
    [SerializeField]
    private ExhibitionHallControl m_Control;

    //一个ExhibitionItem的预设
    [SerializeField]
    private GameObject m_ItemPrefab;

    [SerializeField]
    private Transform m_ItemRoot;

    private List<ExhibitionItem> m_Items = new List<ExhibitionItem>();

    public void ShowView(ESex sex, EExhibitionLevel level, EExhibitonGroupType group)
    {
        gameObject.SetActive(true);
        List<StaticData.CostumeOrnament> costumes = ExhibitionData.Instance.GetCostumeOrnamentList(sex, level, group);
        // Items are kept and reused; the ones left over are hidden.
        for (int i = 0; i < costumes.Count; i++)
        {
            if (i == m_Items.Count)
            {
                GameObject go = Instantiate(m_ItemPrefab, m_ItemRoot);
                ExhibitionItem newItem = go.GetComponent<ExhibitionItem>();
                newItem.SetParentAndControl(m_Control, this);
                m_Items.Add(newItem);
            }
            m_Items[i].gameObject.SetActive(true);
            m_Items[i].Init(costumes[i], costumes[i].Id, level);
            // Table ids start at 1, so 0 leaves the item unselected.
            m_Items[i].ChangeHightLightState(0);
        }
        for (int i = costumes.Count; i < m_Items.Count; i++)
        {
            m_Items[i].gameObject.SetActive(false);
        }
    }

    public void HideView()
    {
        gameObject.SetActive(false);
    }

    public void UpdateGoodsHightLightState(int targetId)
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            m_Items[i].ChangeHightLightState(targetId);
        }
    }
}
