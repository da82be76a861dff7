using System;
using System.Collections.Generic;
using System.Linq;
using StaticData;
using Xunit;

public class ShoppingCartTests : IDisposable
{
    TestEnv m_Env = new TestEnv();
    static readonly DateTime s_Now = DateTime.Now;

    public ShoppingCartTests()
    {
        ShoppingCartData.Instance.ClearData();
        m_Env.WriteStaticData(new List<MomoGoods>
        {
            Good(1, 1, new[] { 99, 150 }, 85, s_Now.AddDays(-1), s_Now.AddDays(1)),     // on sale now
            Good(2, 1, new[] { 100 }, 50, s_Now.AddDays(-3), s_Now.AddDays(-2)),         // the sale has ended
            Good(3, 2, new[] { 200 }, 100, s_Now.AddDays(-1), s_Now.AddDays(1)),         // no sale
            Good(4, 2, new[] { 40 }, 50, s_Now.AddDays(2), s_Now.AddDays(3)),            // the sale has not begun
            Ui.Row<MomoGoods>("Id", 5, "ItemId", 105, "IsNoSell", true),
        });
        m_Env.WriteStaticData(Enumerable.Range(101, 5).Select(id => Ui.Row<ItemStaticData>("Id", id)).ToList());
        m_Env.WriteStaticData(new List<VIPStaticData> { Ui.Row<VIPStaticData>("Id", 3, "VipDiscount", 0.9f) });
        m_Env.StartGameAsPlayer(1);
    }

    public void Dispose()
    {
        ShoppingCartData.Instance.ClearData();
        m_Env.Dispose();
    }

    static MomoGoods Good(int id, int payType, int[] prices, int discount, DateTime begin, DateTime end)
    {
        MomoGoods good = Ui.Row<MomoGoods>("Id", id, "ItemId", 100 + id, "PayType", payType, "Discount", discount,
            "DiscountBeginTime", begin, "DiscountEndTime", end);
        good.listTimerOrCountData.AddRange(prices.Select(p => Ui.Row<TimerOrCountData>("price", p)));
        return good;
    }

    static void Vip(bool isVip, int vipLevel, long discountLimit)
    {
        PlayerAttrData attr = GamePlayer.MainPlayer.PlayerAttr.AttrData;
        attr.IsVip = isVip;
        attr.VipLevel = vipLevel;
        attr.VipDiscountLimit = discountLimit;
    }

    static int[] GoodIds(List<CartGood> goods)
    {
        return goods.Select(g => g.GoodId).ToArray();
    }

    [Fact]
    public void GoodsMoveBetweenCartAndSavedListAndAreTotalled()
    {
        ShoppingCartData cart = ShoppingCartData.Instance;

        cart.AddCartGood(1);
        cart.AddCartGood(3);
        cart.AddCartGood(5);                                    // not sold
        cart.AddCartGood(99);                                   // not in the mall
        Assert.Equal(new[] { 1, 3 }, GoodIds(cart.GetCartGoodList()));
        Assert.Same(cart.GetCartGoodByGoodId(3), cart.GetCartGoodByItemId(103));
        Assert.NotNull(cart.GetCartGoodByGoodId(1).itemStaticData);
        Assert.True(cart.IsAllSelected());
        Assert.Equal(new[] { 85, 200, 0, 85, 200 }, cart.CalcTotalPrice());

        cart.GetCartGoodByGoodId(3).IsSelected = false;
        Assert.False(cart.IsAllSelected());
        Assert.Equal(new[] { 85, 0, 0, 85, 0 }, cart.CalcTotalPrice());

        cart.PutAllCartGoodsIntoRecord();
        Assert.Empty(cart.GetCartGoodList());
        Assert.Equal(new[] { 1, 3 }, GoodIds(cart.GetRecordGoodList()).OrderBy(id => id));

        cart.AddCartGood(3);                                    // back into the cart, out of the saved list
        Assert.Equal(new[] { 1 }, GoodIds(cart.GetRecordGoodList()));
        cart.RemoveCartGoodByGoodId(3);
        Assert.Empty(cart.GetCartGoodList());
    }

    [Fact]
    public void SavingAGoodTwiceOrFromTheCartKeepsOneSavedEntryAndTheCartAsItIs()
    {
        ShoppingCartData cart = ShoppingCartData.Instance;
        cart.AddRecordGood(2);
        cart.AddRecordGood(2);
        Assert.Equal(new[] { 2 }, GoodIds(cart.GetRecordGoodList()));

        cart.AddCartGood(1);
        CartGood inCart = cart.GetCartGoodByGoodId(1);
        inCart.IsSelected = false;
        cart.AddRecordGood(1);
        Assert.Equal(new[] { 1, 2 }, GoodIds(cart.GetRecordGoodList()).OrderBy(id => id));
        Assert.NotSame(inCart, cart.GetRecordGoodByGoodId(1));
        Assert.False(inCart.IsSelected);
    }

    [Fact]
    public void TotalsFollowSaleWindowsPayTypesAndTheVipDiscountLimit()
    {
        ShoppingCartData cart = ShoppingCartData.Instance;
        for (int id = 1; id <= 4; id++)
        {
            cart.AddCartGood(id);
        }
        cart.GetCartGoodByGoodId(1).Index = 1;                  // 150 at 85%: 127.5, rounded up

        // Money 128 + 100 (sale ended); coupons 200 + 40 (sale not begun). At 90% the reductions are
        // 24 coupons and 22 money; a limit of 30 covers the coupons first and 6 of the money.
        Vip(true, 3, 30);
        Assert.Equal(new[] { 228, 240, 30, 222, 216 }, cart.CalcTotalPrice());

        Vip(true, 3, 1000);
        Assert.Equal(new[] { 228, 240, 46, 206, 216 }, cart.CalcTotalPrice());

        Vip(true, 7, 1000);                                      // no row for this VIP level
        Assert.Equal(new[] { 228, 240, 0, 228, 240 }, cart.CalcTotalPrice());
    }
}
