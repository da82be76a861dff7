/*
 * A selectable clothing entry in a list owned by a ClothView. Toggling selection shows or hides
 * the buy button and the selection frame and reports the new state to the view. The buy button
 * adds the matching mall goods to the shopping cart and opens the quick cart, but only for
 * clothing the main player's sex can wear.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using StaticData;
using Protocols;

public class ClothItem : CommonItemBase
{
    [SerializeField]
    private Text m_NameText;
    [SerializeField]
    private GameObject m_BuyBtn;
    [SerializeField]
    private Image m_SelectedFrame;

    [SerializeField]
    private GameObject m_NoSellObj;

    private bool m_IsItemSelected = false;
    public bool IsItemSelected
    {
        get { return m_IsItemSelected; }
        // The setter drives the buy button and frame, so assigning the property rather than the
        // field keeps them in step with the flag.
        set
        {
            m_IsItemSelected = value;
            m_BuyBtn.gameObject.SetActive(m_IsItemSelected);
            m_SelectedFrame.gameObject.SetActive(m_IsItemSelected);
        }
    }

    private ClothView m_ClothView;

    public void InitItem(ItemStaticData itemData, ClothView clothView)
    {
        base.InitItem(itemData.Id, false, true);
        m_ClothView = clothView;
        m_NameText.text = itemData.Name;
        MomoGoods commodity = MomoMallData.Instance.GetMomoGoodByItemId(itemData.Id);
        // The not-for-sale marker shows only when a mall entry exists and is flagged; an item with
        // no mall entry shows no marker, yet buying it still gives the invalid-buy tip.
        m_NoSellObj.SetActive(commodity != null && commodity.IsNoSell);
        IsItemSelected = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Pointer clicks and OnItemClick toggle and report in the same way.
        IsItemSelected = !IsItemSelected;
        m_ClothView.OnClothItemSelected(this, IsItemSelected);
    }

    public void OnBuyBtnClick()
    {
        if (IsSameSex())
        {
            MomoGoods commodity = MomoMallData.Instance.GetMomoGoodByItemId(ItemStaticData.Id);
            if (commodity != null && !commodity.IsNoSell)
            {
                ShoppingCartData.Instance.AddCartGood(commodity.Id);
                UIManager.ShowUISync(EWndID.UI_ShoppingCart, EShoppingCartType.QuickCart);
            }
            else
            {
                CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("InvalidBuy"), false);
            }
        }
        else
        {
            // The cloth's sex label becomes the argument of the tip text.
            string clothSex = (ItemStaticData.Sex == (int)EPlayerSex.Male) ? "Nam" : "Nữ";
            CommonUI.Instance.TipsBox.ShowOKTipsBox(new TipsBoxContent(SystemTips.GetTipsContent("CannotBuyOtherSexCloth", new string[] { clothSex }), string.Empty, null), null, false);
        }
    }

    public override void OnItemClick()
    {
        IsItemSelected = !IsItemSelected;
        m_ClothView.OnClothItemSelected(this, IsItemSelected);
    }

    public void OnItemDetailBtnClick()
    {
        ShowDetailView();
    }

    public bool IsSameSex()
    {
        // Clothing marked Common fits either sex; any other value must equal the main player's
        // sex.
        return ItemStaticData.Sex == (int)EPlayerSex.Common || ItemStaticData.Sex == (int)GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex;
    }
}
