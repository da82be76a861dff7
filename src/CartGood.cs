using System;
using StaticData;

/// <summary>
/// A mall good in the cart or the saved list, with its chosen price option.
/// </summary>
public class CartGood
{
    public int GoodId;
    public int Index;
    public bool IsEquiped;
    public bool IsSelected;
    public DateTime JoinTime;
    public MomoGoods MomoGood;
    public ItemStaticData itemStaticData;
}
