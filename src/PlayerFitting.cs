/*
 * Keeps a map from each item slot to the item worn there, filled from the owner's attribute data
 * or changed one item at a time, and turns that map into a rebuilt body through the owner's
 * RoleBody. InitClothInfo fills every slot and should run before InitClothBody, which first hands
 * the map to the body and then rebuilds it. TryOnCloth and TryOffCloth change a single slot and
 * then rebuild the whole body. The body coroutines are stepped by hand and yield null once per
 * step, so the caller runs them across frames.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The items a player wears, slot by slot, and putting them on the body.
/// </summary>
public class PlayerFitting
{
    //角色
    private GamePlayer m_OwnerPlayer = null;

    //各部位穿戴的物品(null为空)
    private Dictionary<StaticData.EItemType, StaticData.ItemStaticData> m_FittingInfo = new Dictionary<StaticData.EItemType, StaticData.ItemStaticData>();

    /// <summary>
    /// The owner supplies the PlayerAttr and RoleBody that the later calls read, and the slot map
    /// starts empty.
    /// </summary>
    public PlayerFitting(GamePlayer ownerPlayer)
    {
        m_OwnerPlayer = ownerPlayer;
    }

    /// <summary>
    /// 设置部位的物品，null清空
    /// </summary>
    public void ChangeCloth(StaticData.EItemType eType, StaticData.ItemStaticData itemInfo)
    {
        // The indexer adds or overwrites, so only the last item set for a slot stays. A null is
        // stored as an explicit empty slot; the key is not removed.
        m_FittingInfo[eType] = itemInfo;
    }

    /// <summary>
    /// 从玩家属性读取穿戴的物品
    /// </summary>
    public void InitClothInfo()
    {
        // The attribute data is read at call time, so a later Merge on it is only picked up by
        // calling this again.
        PlayerAttrData attrData = m_OwnerPlayer.PlayerAttr.AttrData;
        // Each ID goes through GetItem, and whatever it returns, null included, is stored for its
        // slot.
        ChangeCloth(StaticData.EItemType.Cloth_Hair, GetItem(attrData.ClothHair));
        ChangeCloth(StaticData.EItemType.Cloth_Coat, GetItem(attrData.ClothCoat));
        ChangeCloth(StaticData.EItemType.Cloth_Pant, GetItem(attrData.ClothPant));
        ChangeCloth(StaticData.EItemType.Cloth_Shoes, GetItem(attrData.ClothShoes));
        ChangeCloth(StaticData.EItemType.Cloth_Suit, GetItem(attrData.ClothSuit));
        ChangeCloth(StaticData.EItemType.Cloth_Hand, GetItem(attrData.ClothHand));
        ChangeCloth(StaticData.EItemType.Cloth_Head, GetItem(attrData.ClothHead));
        ChangeCloth(StaticData.EItemType.Surface_Shirt, GetItem(attrData.SurfaceShirt));
        ChangeCloth(StaticData.EItemType.Surface_Sock, GetItem(attrData.SurfaceSock));
        ChangeCloth(StaticData.EItemType.Accessory_Hat, GetItem(attrData.AccessoryHat));
        ChangeCloth(StaticData.EItemType.Accessory_Face, GetItem(attrData.AccessoryFace));
        ChangeCloth(StaticData.EItemType.Accessory_Wing, GetItem(attrData.AccessoryWing));
        ChangeCloth(StaticData.EItemType.Accessory_LeftCane, GetItem(attrData.AccessoryLeftCane));
        ChangeCloth(StaticData.EItemType.Accessory_RightCane, GetItem(attrData.AccessoryRightCane));
        ChangeCloth(StaticData.EItemType.Accessory_Shoulder, GetItem(attrData.AccessoryShoulder));
        ChangeCloth(StaticData.EItemType.Accessory_Wrist, GetItem(attrData.AccessoryWrist));
        ChangeCloth(StaticData.EItemType.Accessory_Hip, GetItem(attrData.AccessoryHip));
        ChangeCloth(StaticData.EItemType.Accessory_Arm, GetItem(attrData.AccessoryArm));
        ChangeCloth(StaticData.EItemType.Accessory_Leg, GetItem(attrData.AccessoryLeg));
        ChangeCloth(StaticData.EItemType.Jewelry_Neck, GetItem(attrData.JewelryNeck));
        ChangeCloth(StaticData.EItemType.Jewelry_Ear, GetItem(attrData.JewelryEar));
        ChangeCloth(StaticData.EItemType.Jewelry_LeftFinger, GetItem(attrData.JewelryLeftFinger));
        ChangeCloth(StaticData.EItemType.Jewelry_RightFinger, GetItem(attrData.JewelryRightFinger));
    }

    /// <summary>
    /// 按穿戴信息重建身体
    /// </summary>
    public IEnumerator InitClothBody()
    {
        // Body info must be changed before RebuildBody runs. After each MoveNext step of the inner
        // enumerator the outer one yields null, so any value the inner step yields is dropped
        // rather than waited on.
        IEnumerator itor = m_OwnerPlayer.RoleBody.ChangeNormalInfo(m_FittingInfo);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = m_OwnerPlayer.RoleBody.RebuildBody();
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    /// <summary>
    /// The slot is found by casting the item's Type to EItemType. The result is true only when that
    /// slot holds an item with the same Id: if hair id 5 is worn, asking about hair id 7 gives
    /// false. A slot with no entry leaves curItem null, which also gives false.
    /// </summary>
    public bool IsOnCloth(StaticData.ItemStaticData itemInfo)
    {
        StaticData.ItemStaticData curItem = null;
        m_FittingInfo.TryGetValue((StaticData.EItemType)itemInfo.Type, out curItem);
        return curItem != null && curItem.Id == itemInfo.Id;
    }

    /// <summary>
    /// 只换穿戴信息，不重建身体；表里没有的物品(null)不换
    /// </summary>
    public void TryOnClothLogic(StaticData.ItemStaticData itemInfo)
    {
        // A null item leaves the map unchanged.
        if (itemInfo != null)
        {
            ChangeCloth((StaticData.EItemType)itemInfo.Type, itemInfo);
        }
    }

    public IEnumerator TryOnCloth(StaticData.ItemStaticData itemInfo)
    {
        // The body is rebuilt even when itemInfo was null and nothing changed.
        TryOnClothLogic(itemInfo);

        IEnumerator itor = InitClothBody();
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    public IEnumerator TryOffCloth(StaticData.ItemStaticData itemInfo)
    {
        // Only the item actually worn is taken off; for any other item nothing changes and no
        // rebuild happens. Taking it off stores null, which leaves the slot empty.
        if (IsOnCloth(itemInfo))
        {
            ChangeCloth((StaticData.EItemType)itemInfo.Type, null);

            IEnumerator itor = InitClothBody();
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    private StaticData.ItemStaticData GetItem(int nItemID)
    {
        return GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(nItemID);
    }
}
