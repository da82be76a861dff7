/*
 * Keeps two lists of mall goods for one shared instance: the cart and a saved list. Goods enter
 * either list through the mall lookup, which skips goods that cannot be sold and attaches item
 * static data. Adding to the cart pulls a good out of the saved list. PutAllCartGoodsIntoRecord
 * moves goods the other way. CalcTotalPrice totals the selected cart goods per pay type, applying
 * each good's timed sale discount and then the VIP discount capped by the player's remaining VIP
 * limit. ClearData drops the shared instance, so the next Instance read starts with both lists
 * empty.
 */
using System;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;

public class ShoppingCartData
{
	// 购物车列表
	private List<CartGood> m_CartGoodsList = new List<CartGood>();

    // 收藏购物车
    private List<CartGood> m_RecordGoodList = new List<CartGood>();

    private static ShoppingCartData s_ShoppingCartData;

    /// <summary>
    /// Created on first read; this does not guard against creation from several threads at once.
    /// </summary>
    public static ShoppingCartData Instance
    {
        get
        {
            if (s_ShoppingCartData == null)
            {
                s_ShoppingCartData = new ShoppingCartData();
            }
            return s_ShoppingCartData;
        }
    }

	public ShoppingCartData()
	{
		
	}

	/// <summary>
	/// Adding to the cart first takes the good out of the saved list, so one good never sits in
	/// both. Goods marked IsNoSell or missing from the mall are ignored and stay saved, and
	/// re-adding an existing good only reselects it and refreshes JoinTime, without making a duplicate.
	/// </summary>
	public void AddCartGood(int goodID)
	{
		MomoGoods good = MomoMallData.Instance.GetMomoGoodByGoodId(goodID);
		if (good != null)
		{
			if (!good.IsNoSell)
			{
				RemoveRecordByGoodId(goodID);
				CartGood cartGood = GetCartGoodByGoodId(goodID);
				if (cartGood == null)
				{
					cartGood = new CartGood();
					cartGood.GoodId = goodID;

					cartGood.Index = 0;
					cartGood.IsEquiped = false;

					m_CartGoodsList.Add(cartGood);
					cartGood.MomoGood = good;

					cartGood.itemStaticData = GlobalFunc.GetStaticDataById<ItemStaticData>(cartGood.MomoGood.ItemId);
					if (cartGood.itemStaticData == null)
						Debug.LogError( "the item.bytes have not the item : itemId=" + cartGood.MomoGood.ItemId );
				}

				cartGood.IsSelected = true;
				cartGood.JoinTime = DateTime.Now;
			}
		}
		else
		{
			Debug.LogError("malldata have not the good : goodid="+goodID);
		}
	}

    /// <summary>
    /// Unlike AddCartGood this leaves the cart alone, so a good saved here can also be in the cart.
    /// Re-saving an existing good only reselects it and refreshes JoinTime.
    /// </summary>
    public void AddRecordGood(int goodID)
    {
        MomoGoods good = MomoMallData.Instance.GetMomoGoodByGoodId(goodID);
        if (good != null)
        {
            if (!good.IsNoSell)
            {
                CartGood cartGood = GetRecordGoodByGoodId(goodID);
                if (cartGood == null)
                {
                    cartGood = new CartGood();
                    cartGood.GoodId = goodID;

                    cartGood.Index = 0;
                    cartGood.IsEquiped = false;

                    m_RecordGoodList.Add(cartGood);
                    cartGood.MomoGood = good;

                    cartGood.itemStaticData = GlobalFunc.GetStaticDataById<ItemStaticData>(cartGood.MomoGood.ItemId);
                    if (cartGood.itemStaticData == null)
                        Debug.LogError("the item.bytes have not the item : itemId=" + cartGood.MomoGood.ItemId);
                }

                cartGood.IsSelected = true;
                cartGood.JoinTime = DateTime.Now;
            }
        }
        else
        {
            Debug.LogError("malldata have not the good : goodid=" + goodID);
        }
    }

	public CartGood GetCartGoodByGoodId(int goodId)
	{
		CartGood cartGood = null;
		for (int i = 0; i < m_CartGoodsList.Count; i++)
		{
			if (m_CartGoodsList[i].GoodId == goodId)
			{
				cartGood = m_CartGoodsList[i];
				break;
			}
		}
		return cartGood;
	}

	public void RemoveCartGoodByGoodId(int goodId)
	{
		for (int i = 0; i < m_CartGoodsList.Count; i++)
		{
			if (m_CartGoodsList[i].GoodId == goodId)
			{
				// Only the first match is removed, which is enough because the add methods never
				// create a second entry for one good id.
				m_CartGoodsList.Remove(m_CartGoodsList[i]);
				break;
			}
		}
	}

	public void RemoveAllCartGood()
	{
		m_CartGoodsList.Clear();
	}

    public CartGood GetRecordGoodByGoodId(int goodId)
    {
        CartGood cartGood = null;
        for (int i = 0; i < m_RecordGoodList.Count; i++)
        {
            if (m_RecordGoodList[i].GoodId == goodId)
            {
                cartGood = m_RecordGoodList[i];
                break;
            }
        }
        return cartGood;
    }

    /// <summary>
    /// Removes only the first saved entry with the id; does nothing if none matches.
    /// </summary>
    public void RemoveRecordByGoodId(int goodId)
    {
        for (int i = 0; i < m_RecordGoodList.Count; i++)
        {
            if (m_RecordGoodList[i].GoodId == goodId)
            {
                m_RecordGoodList.Remove(m_RecordGoodList[i]);
                break;
            }
        }
    }

	public List<CartGood> GetCartGoodList()
	{
		return m_CartGoodsList;
	}

	/// <summary>
	/// Clears the all cart good.
	/// </summary>
	public void ClearAllCartGood()
	{
		m_CartGoodsList.Clear();
	}

	/// <summary>
	/// Puts the all cart goods into record.
	/// </summary>
	public void PutAllCartGoodsIntoRecord()
	{
		// Each good is re-added by id through AddRecordGood, so a good the mall no longer sells or
		// no longer has is dropped from both lists. Saved goods come back selected with a fresh
		// JoinTime.
		while (m_CartGoodsList.Count > 0)
		{
			CartGood good = m_CartGoodsList[0];
			m_CartGoodsList.RemoveAt(0);
			AddRecordGood(good.GoodId);
		}
	}

	/// <summary>
	/// Gets the record good list.
	/// </summary>
	/// <returns>The record good list.</returns>
	public List<CartGood> GetRecordGoodList()
	{
		// Sorts a copy, newest JoinTime first, so callers can reorder it without touching the
		// saved list. Goods added at the same instant compare equal and may come out in either
		// order.
		List<CartGood> sortList = new List<CartGood>();
		sortList.AddRange(m_RecordGoodList);

		sortList.Sort(delegate(CartGood good1, CartGood good2) {
			int value = 0;
			TimeSpan tempTime = good1.JoinTime - good2.JoinTime;
			if (tempTime.TotalSeconds > 0)
			{
				value = -1;
			}
			else if ((good1.JoinTime - good2.JoinTime).TotalSeconds < 0)
			{
				value = 1;
			}
			else
			{
				value = 0;
			}
			return value;
		});

		return sortList;
	}

	public bool IsAllSelected()
	{
		bool isAllSelected = true;
		// An empty cart counts as not all selected.
		if (m_CartGoodsList.Count == 0)
		{
			isAllSelected = false;
		}
		else
		{
			for (int i = 0; i < m_CartGoodsList.Count; i++)
			{
				if (!m_CartGoodsList[i].IsSelected)
				{
					isAllSelected = false;
					break;
				}
			}
		}
		return isAllSelected;
	}

	/// <summary>
	/// 购物车中商品的总价格
	/// </summary>
	/// <returns>The total price.</returns>
	public int[] CalcTotalPrice()
	{
		int totalCouponPrice = 0;
		int totalMomoMoneyPrice = 0;

		// A discount of 1 means no VIP reduction; a VipDiscount of 0.9 reduces each total by 10
		// percent below.
		decimal discount = 1m;
		if (GamePlayer.MainPlayer.PlayerAttr.AttrData.IsVip)
		{
			VIPStaticData vipData = StaticDataVisitor.Instance.GetDataById<VIPStaticData>(GamePlayer.MainPlayer.PlayerAttr.AttrData.VipLevel);
			if (vipData != null)
			{
				discount = (decimal)vipData.VipDiscount;
			}
		}

		for (int i = 0; i < m_CartGoodsList.Count; i++)
		{
			var cartGood = m_CartGoodsList[i];

			// The sale applies only strictly inside its time window and only when the discount is
			// below 100; otherwise the full price (100) is used.
			bool isInSaleTime = cartGood.MomoGood.DiscountBeginTime < ServerTime.Instance.CurServerTime && cartGood.MomoGood.DiscountEndTime > ServerTime.Instance.CurServerTime && cartGood.MomoGood.Discount < 100;

			int finalDiscount = isInSaleTime ? cartGood.MomoGood.Discount : 100;


			if (cartGood.IsSelected)
			{
				// Index picks the price entry; the add methods set it to 0.
				int price = cartGood.MomoGood.listTimerOrCountData[cartGood.Index].price;

				if (cartGood.MomoGood.PayType == 1)
				{
					// The sale price rounds up per item: price 99 at 85% gives 84.15, which
					// becomes 85. price * finalDiscount is multiplied as int before the decimal
					// division.
					totalMomoMoneyPrice += (int)Math.Ceiling(price * finalDiscount / 100m);
				}
				else if (cartGood.MomoGood.PayType == 2)
				{
					totalCouponPrice += (int)Math.Ceiling(price * finalDiscount / 100m);
				}
				else
				{
					// Goods with any other pay type are logged and left out of both totals.
					Debug.LogError("the MomoGodd PayType is error  PayType:"+ cartGood.MomoGood.PayType);
				}
			}
		}
		// One VIP limit is shared by both currencies, and coupons take their reduction first.
		// Example with limit 50, discount 0.9, coupon total 300 and money total 200: the coupon
		// reduction is 30, leaving 20. The money reduction is also 20, using the rest. The results
		// are coupon 270 and money 180.
		int vipDiscountLimitLeft =(int) GamePlayer.MainPlayer.PlayerAttr.AttrData.VipDiscountLimit;

		int totalCouponOrigin = totalCouponPrice;
		int totalMomoMoneyOrigin = totalMomoMoneyPrice;

		int totalCouponFinal = 0;
		int totalMomoMoneyFinal = 0;

		//计算剩余折扣金额
		int reduceMoney = (int)Math.Floor(totalMomoMoneyOrigin * (1m - discount));
		int reduceCoupon = (int)Math.Floor(totalCouponOrigin * (1m - discount));

		//折扣金额
		int discountCoupon = 0;
		int discountMoney = 0;
		if (vipDiscountLimitLeft >= reduceCoupon)
		{
			discountCoupon = reduceCoupon;
			vipDiscountLimitLeft -= reduceCoupon;
		}
		else
		{
			discountCoupon = vipDiscountLimitLeft;
			vipDiscountLimitLeft = 0;
		}
		totalCouponFinal = totalCouponOrigin - discountCoupon;

		if (vipDiscountLimitLeft >= reduceMoney)
		{
			discountMoney = reduceMoney;
			vipDiscountLimitLeft -= reduceMoney;
		}
		else
		{
			discountMoney = vipDiscountLimitLeft;
			vipDiscountLimitLeft = 0;
		}
		totalMomoMoneyFinal = totalMomoMoneyOrigin - discountMoney;

		// The order is money total, coupon total, combined VIP reduction, final money, and final
		// coupon.
		return new [] { totalMomoMoneyOrigin, totalCouponOrigin, discountCoupon + discountMoney, totalMomoMoneyFinal, totalCouponFinal };
		
	}

	public CartGood GetCartGoodByItemId(int itemID)
	{
		for (int i = 0; i < m_CartGoodsList.Count; i++)
		{
			var cartGood = m_CartGoodsList[i];

			// Returns the first cart good whose item matches; two goods that share an item id
			// cannot both be found this way.
			if (cartGood.MomoGood.ItemId == itemID)
			{
                return m_CartGoodsList[i];
			}		
		}

		return null;
	}

	public CartGood GetRecordGoodByItmeId(int itemID)
	{
		for (int i = 0; i < m_RecordGoodList.Count; i++)
		{
			var cartGood = m_RecordGoodList[i];
			if (cartGood.MomoGood.ItemId == itemID)
			{
                return m_RecordGoodList[i];
			}		
		}

		return null;
	}

    public void ClearData()
    {
        // Only the shared reference is cleared; any caller still holding the old instance keeps
        // its lists.
        s_ShoppingCartData = null;
    }
}
