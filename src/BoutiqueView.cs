/*
 * Shows one boutique suit's item names, one per line in the order suit, rare parts, color
 * ornaments, skipping ids with no item row, on a background chosen by exhibition level. The next
 * and previous suit buttons are only enabled or disabled here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The exhibition hall's boutique page: the chosen suit's items and the buttons that cycle the suits.
/// </summary>
public class BoutiqueView : MonoBehaviour
{
    [SerializeField]
    private Button m_NextSuitBtn;

    [SerializeField]
    private Button m_PreSuitBtn;

    [SerializeField]
    private Image m_Bg;

    //传奇 史诗
    [SerializeField]
    private Sprite[] m_BgSprites;

    //套装、稀有部件、彩色饰品的名称，一行一个
    [SerializeField]
    private Text m_ItemNames;

    //没有套装时显示
    [SerializeField]
    private GameObject m_NoSuitObj;

    /// <summary>
    /// A null group shows the empty page.
    /// </summary>
    public void ShowView(BoutiqueGroup group, EExhibitionLevel level)
    {
        gameObject.SetActive(true);
        // Legend takes the first sprite; every other level takes the second.
        m_Bg.sprite = m_BgSprites[level == EExhibitionLevel.Legend ? 0 : 1];
        m_NoSuitObj.SetActive(group == null);

        List<string> names = new List<string>();
        if (group != null)
        {
            AddNames(names, group.SuitList);
            AddNames(names, group.RarePartList);
            AddNames(names, group.ColorOrmtList);
        }
        // A null group leaves the text empty while the no-suit object shows.
        m_ItemNames.text = string.Join("\n", names.ToArray());
    }

    public void HideView()
    {
        gameObject.SetActive(false);
    }

    public void SetSuitBtnState(bool enabled)
    {
        m_NextSuitBtn.interactable = enabled;
        m_PreSuitBtn.interactable = enabled;
    }

    private void AddNames(List<string> names, List<int> itemIds)
    {
        // A null list in the group throws NullReferenceException here.
        for (int i = 0; i < itemIds.Count; i++)
        {
            StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(itemIds[i]);
            if (item != null)
            {
                names.Add(item.Name);
            }
        }
    }
}
