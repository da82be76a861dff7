using UnityEngine;

/// <summary>
/// Shared helper functions.
/// </summary>
public static class GlobalFunc
{
    /// <summary>
    /// The static-data row of type T with that id, or null.
    /// </summary>
    public static T GetStaticDataById<T>(int id) where T : class
    {
        return StaticData.StaticDataVisitor.Instance.GetDataById<T>(id);
    }

    /// <summary>
    /// Resets a freshly parented transform to its parent's origin, unrotated and unscaled.
    /// </summary>
    public static void InitialTransform(Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    /// <summary>
    /// Resets a freshly parented RectTransform to its anchors, unrotated and unscaled.
    /// </summary>
    public static void InitialRectTransform(RectTransform rectTrans)
    {
        InitialTransform(rectTrans);
        rectTrans.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// The main window of the scene the player is in.
    /// </summary>
    public static EWndID GetCurSceneWndID()
    {
        switch (GlobalDefine.s_CurPlayerLocation)
        {
            case EPlayerLocation.DANCELOBBY:
                return EWndID.UI_DanceLobby;
            case EPlayerLocation.DANCEWAITROOM:
                return EWndID.UI_WaitRoom;
            case EPlayerLocation.WEDDINGHALL:
                return EWndID.UI_WeddingHall;
            case EPlayerLocation.WEDDINGROOM:
                return EWndID.UI_WeddingRoom;
            case EPlayerLocation.NOVICETEACH:
                return EWndID.UI_NoviceTeach;
            case EPlayerLocation.GBSCENE:
                return EWndID.UI_GuildBattle;
            case EPlayerLocation.GUILDBOSSLOBBY:
                return EWndID.UI_GuildBoss;
            default:
                return EWndID.UI_World;
        }
    }

    /// <summary>
    /// 是否衣服部位(蒙皮到身体骨骼)
    /// </summary>
    public static bool IsClothPart(StaticData.EItemType eType)
    {
        return eType >= StaticData.EItemType.Cloth_Hair && eType <= StaticData.EItemType.Cloth_Head;
    }

    /// <summary>
    /// 是否皮肤部位(美模感衣服、袜子)
    /// </summary>
    public static bool IsSurfacePart(StaticData.EItemType eType)
    {
        return eType >= StaticData.EItemType.Surface_Shirt && eType <= StaticData.EItemType.Surface_Sock;
    }

    /// <summary>
    /// 是否挂件部位
    /// </summary>
    public static bool IsAccessoryPart(StaticData.EItemType eType)
    {
        return eType >= StaticData.EItemType.Accessory_Hat && eType <= StaticData.EItemType.Accessory_Leg;
    }

    /// <summary>
    /// 是否首饰部位
    /// </summary>
    public static bool IsJewelryPart(StaticData.EItemType eType)
    {
        return eType >= StaticData.EItemType.Jewelry_Neck && eType <= StaticData.EItemType.Jewelry_RightFinger;
    }
}
