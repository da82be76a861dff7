/*
 * Keeps one player's attributes in two forms: a raw key/value map and typed properties filled from
 * it. Merge stores every incoming value in the map, then switches on the key to parse it into the
 * matching property; keys the switch lacks stay in the map and are logged. GetAttrOfInt,
 * GetAttrOfString and GetAttrDic read the raw map, so they also see keys that have no property.
 * RoleId is set only through SetRoleId or its setter, and DanceGroupId either through Merge or
 * SetDanceGroupId. HasDanceGroup, IsBoy and GetCurrencyCount read only the typed properties.
 */
using System;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;

/// <summary>
/// 玩家属性数据类，包含属性值字典对象
/// </summary>
public class PlayerAttrData
{
    /// <summary>
    /// Raw values exactly as merged, keyed by their incoming names, including keys that have no
    /// property. It is created once and never replaced, so callers holding it from GetAttrDic keep
    /// seeing later merges.
    /// </summary>
    private readonly Dictionary<string, object> m_AttrDic = new Dictionary<string, object>();

    /// <summary>
    /// Every property starts at its type default (0, null, false, default DateTime or the enum's
    /// zero value) until Merge or a setter fills it.
    /// </summary>
    public PlayerAttrData()
    {
    }

    /// <summary>
    /// 玩家ID
    /// </summary>
    public ulong RoleId { get; set; }

    /// <summary>
    /// 姓名
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// VIP等级
    /// </summary>
    public int VipLevel { get; set; }

    /// <summary>
    /// 升级奖励等级
    /// </summary>
    public int LevelUpRewardLevel { get; set; }

    /// <summary>
    /// 当前等级的经验
    /// </summary>
    public long Exp { get; set; }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// 性别
    /// </summary>
    public ESex Sex { get; set; }

    /// <summary>
    /// 生日
    /// </summary>
    public DateTime Birthday { get; set; }

    /// <summary>
    /// 星座
    /// </summary>
    public EConstellation Constellation { get; set; }

    /// <summary>
    /// 地区
    /// </summary>
    public int Location { get; set; }

    /// <summary>
    /// 头像
    /// </summary>
    public string Avatar { get; set; }

    /// <summary>
    /// 自己的签名
    /// </summary>
    public string Sign { get; set; }

    /// <summary>
    /// 亲密度
    /// </summary>
    public int Intimacy { get; set; }

    /// <summary>
    /// 恋人的玩家ID
    /// </summary>
    public ulong LoverId { get; set; }

    /// <summary>
    /// 恋人的玩家名
    /// </summary>
    public string LoverName { get; set; }

    /// <summary>
    /// 我对舞团的贡献值
    /// </summary>
    public int DGContribute { get; set; }

    /// <summary>
    /// 受欢迎程度
    /// </summary>
    public int Popularity { get; set; }

    /// <summary>
    /// 头发
    /// </summary>
    public int ClothHair { get; set; }

    /// <summary>
    /// 上衣
    /// </summary>
    public int ClothCoat { get; set; }

    /// <summary>
    /// 裤子
    /// </summary>
    public int ClothPant { get; set; }

    /// <summary>
    /// 鞋子
    /// </summary>
    public int ClothShoes { get; set; }

    /// <summary>
    /// 套装
    /// </summary>
    public int ClothSuit { get; set; }

    /// <summary>
    /// 手
    /// </summary>
    public int ClothHand { get; set; }

    /// <summary>
    /// 头部
    /// </summary>
    public int ClothHead { get; set; }

    /// <summary>
    /// 衬衫（美模感衣服）
    /// </summary>
    public int SurfaceShirt { get; set; }

    /// <summary>
    /// 袜子（美模感鞋子）
    /// </summary>
    public int SurfaceSock { get; set; }

    /// <summary>
    /// 帽部
    /// </summary>
    public int AccessoryHat { get; set; }

    /// <summary>
    /// 脸部
    /// </summary>
    public int AccessoryFace { get; set; }

    /// <summary>
    /// 翅膀
    /// </summary>
    public int AccessoryWing { get; set; }

    /// <summary>
    /// 左手杖
    /// </summary>
    public int AccessoryLeftCane { get; set; }

    /// <summary>
    /// 右手杖
    /// </summary>
    public int AccessoryRightCane { get; set; }

    /// <summary>
    /// 肩部
    /// </summary>
    public int AccessoryShoulder { get; set; }

    /// <summary>
    /// 腕部
    /// </summary>
    public int AccessoryWrist { get; set; }

    /// <summary>
    /// 胯部
    /// </summary>
    public int AccessoryHip { get; set; }

    /// <summary>
    /// 臂部
    /// </summary>
    public int AccessoryArm { get; set; }

    /// <summary>
    /// 腿部
    /// </summary>
    public int AccessoryLeg { get; set; }

    /// <summary>
    /// 项颈
    /// </summary>
    public int JewelryNeck { get; set; }

    /// <summary>
    /// 耳部
    /// </summary>
    public int JewelryEar { get; set; }

    /// <summary>
    /// 左指
    /// </summary>
    public int JewelryLeftFinger { get; set; }

    /// <summary>
    /// 右指
    /// </summary>
    public int JewelryRightFinger { get; set; }

    /// <summary>
    /// 禁言时间
    /// </summary>
    public long ChatForbiddenTime { get; set; }

    /// <summary>
    /// 婚姻状态
    /// </summary>
    public bool IsMarried { get; set; }

    /// <summary>
    /// 恋人的玩家ID，如果是0代表未婚
    /// </summary>
    public ulong CoupleId { get; set; }

    /// <summary>
    /// 血型
    /// </summary>
    public EBloodType BloodType { get; set; }

    /// <summary>
    /// Backing field for PuName, left null until first read or first assignment.
    /// </summary>
    private string m_PuName;

    /// <summary>
    /// 点评账号的昵称
    /// </summary>
    public string PuName
    {
        // A null value is swapped for an empty string on read and stored, so PuName never returns
        // null, even after PuName = null.
        get { return m_PuName ?? (m_PuName = string.Empty); }
        set { m_PuName = value; }
    }

    /// <summary>
    /// 点评账号ID
    /// </summary>
    public string Puid { get; set; }

    /// <summary>
    /// 舞团ID
    /// </summary>
    public uint DanceGroupId { get; set; }

    /// <summary>
    /// 舞团名称
    /// </summary>
    public string DanceGroupName { get; set; }

    /// <summary>
    /// 舞团徽章
    /// </summary>
    public int DanceGroupBadgeIndex { get; set; }

    /// <summary>
    /// 舞团职务
    /// </summary>
    public EDGJob DanceGroupJobPosition { get; set; }

    /// <summary>
    /// 陌陌账户是否可见
    /// </summary>
    public bool IsMomoIdVisible { get; set; }

    /// <summary>
    /// 当前服务器线ID
    /// </summary>
    public int CurLineId { get; set; }

    /// <summary>
    /// 当前服务器线名称
    /// </summary>
    public string CurLineName { get; set; }

    /// <summary>
    /// 是否VIP
    /// </summary>
    public bool IsVip { get; set; }

    /// <summary>
    /// VIP经验
    /// </summary>
    public long VipExp { get; set; }

    /// <summary>
    /// VIP到期时间
    /// </summary>
    public DateTime VipDueDate { get; set; }

    /// <summary>
    /// 账户创建时间
    /// </summary>
    public DateTime CreateTimeStamp { get; set; }

    /// <summary>
    /// 金币数额
    /// </summary>
    public long CurrencyG { get; set; }

    /// <summary>
    /// 陌陌币数额
    /// </summary>
    public long CurrencyM { get; set; }

    /// <summary>
    /// 代金券数额
    /// </summary>
    public long Coupon { get; set; }

    /// <summary>
    /// VIP剩余折扣金额
    /// </summary>
    public long VipDiscountLimit { get; set; }

    /// <summary>
    /// 心愿单物品列表
    /// </summary>
    public Dictionary<int, WishItem> WishItemList { get; set; }

    /// <summary>
    /// 是否首充
    /// </summary>
    public bool IsFirstCharged { get; set; }

    /// <summary>
    /// 主玩家的个人信息（ID、GPS）是否可以被陌生人见
    /// </summary>
    public bool IsPuInfoVisible { get; set; }

    /// <summary>
    /// Filled by Merge from the "AuthSessionId" key, like the other properties.
    /// </summary>
    public int AuthSessionId { get; set; }

    /// <summary>
    /// 情侣等级
    /// </summary>
    public int CoupleLevel { get; set; }

    /// <summary>
    /// 是否是陌陌会员
    /// </summary>
    public bool IsMomoMember { get; set; }

    /// <summary>
    /// 陌陌会员等级
    /// </summary>
    public int MomoMemberLevel { get; set; }

    /// <summary>
    /// 勋章一
    /// </summary>
    public int Medal1 { get; set; }

    /// <summary>
    /// 勋章二
    /// </summary>
    public int Medal2 { get; set; }

    /// <summary>
    /// 勋章三
    /// </summary>
    public int Medal3 { get; set; }

    /// <summary>
    /// 勋章四
    /// </summary>
    public int Medal4 { get; set; }

    /// <summary>
    /// 勋章五
    /// </summary>
    public int Medal5 { get; set; }

    /// <summary>
    /// 勋章六
    /// </summary>
    public int Medal6 { get; set; }

    /// <summary>
    /// 勋章七
    /// </summary>
    public int Medal7 { get; set; }

    /// <summary>
    /// 勋章八
    /// </summary>
    public int Medal8 { get; set; }

    /// <summary>
    /// 勋章九
    /// </summary>
    public int Medal9 { get; set; }

    /// <summary>
    /// 勋章十
    /// </summary>
    public int Medal10 { get; set; }

    /// <summary>
    /// 面罩性别
    /// </summary>
    public EMaskSex MaskSex { get; set; }

    /// <summary>
    /// Backing field for SkinColour; Merge writes it through the property after casting an int.
    /// </summary>
    private ESkinColor m_SkinColour;

    /// <summary>
    /// 肤色
    /// </summary>
    public ESkinColor SkinColour
    {
        get { return m_SkinColour; }
        set { m_SkinColour = value; }
    }

    /// <summary>
    /// Gets the attribute of int.
    /// </summary>
    /// <returns>The attribute of int.</returns>
    /// <param name="key">Key.</param>
    public int GetAttrOfInt(string key)
    {
        // Reads the raw map, not a typed property, so it works for keys Merge has no case for. The
        // value returned for a missing or mismatched key is whatever DictionaryTool.TryGetInt
        // yields.
        return DictionaryTool.TryGetInt(m_AttrDic, key);
    }

    /// <summary>
    /// Gets the attribute of string.
    /// </summary>
    /// <returns>The attribute of string.</returns>
    /// <param name="key">Key.</param>
    public string GetAttrOfString(string key)
    {
        // Reads the raw map like GetAttrOfInt; the string conversion is left to
        // DictionaryTool.TryGetString.
        return DictionaryTool.TryGetString(m_AttrDic, key);
    }

    /// <summary>
    /// Hands out the live field, not a copy. Editing the returned map changes what GetAttrOfInt and
    /// GetAttrOfString return, but no typed property changes until Merge runs again.
    /// </summary>
    public Dictionary<string, object> GetAttrDic()
    {
        return m_AttrDic;
    }

    /// <summary>
    /// Applies a partial update: only keys present in attrDic are touched, so properties absent
    /// from it keep their earlier values, and a later Merge overwrites an earlier one key by key.
    /// An empty dictionary changes nothing; a null one throws before any change.
    /// </summary>
    public void Merge(Dictionary<string, object> attrDic)
    {
        // The keys are copied into a list so the loop can index them; each pass reads the value
        // back from attrDic by that key.
        var keys = new List<string>(attrDic.Keys);
        for (int i = 0, n = attrDic.Keys.Count; i < n; i++)
        {
            // Existing keys are overwritten and new ones added, so the raw map always holds the
            // latest value per key.
            if (m_AttrDic.ContainsKey(keys[i]))
            {
                m_AttrDic[keys[i]] = attrDic[keys[i]];
            }
            else
            {
                m_AttrDic.Add(keys[i], attrDic[keys[i]]);
            }
            DateTime dateTime;
            long tempLong;
            int tempI,tempN;
            // Matching is ordinal and case-sensitive, and several incoming keys differ from the
            // property names: "VIPLevel" fills VipLevel, "Constell" fills Constellation,
            // "HeadIcon" fills Avatar, "Blood" fills BloodType, "LineId" and "LineName" fill
            // CurLineId and CurLineName, and "VIPExp" and "IsVIP" fill VipExp and IsVip. A key
            // spelled like the property, such as "VipLevel", falls to the default case. Each case
            // reads the same key it matched, so the value is always present in attrDic.
            switch (keys[i])
            {
                // The value is read as a string and parsed with DateTime.TryParse using the
                // current culture. Anything that fails to parse, such as an empty string, sets the
                // due date to DateTime.MaxValue rather than leaving the old date.
                case "VipDueDate":
                    if (DateTime.TryParse(DictionaryTool.TryGetString(attrDic, "VipDueDate"), out dateTime))
                    {
                        VipDueDate = dateTime;
                    }
                    else
                    {
                        VipDueDate = DateTime.MaxValue;
                    }
                    break;
                // The long is taken as DateTime ticks (100-nanosecond units since 0001-01-01), not
                // seconds. A value below zero or above DateTime.MaxValue.Ticks makes the DateTime
                // constructor throw, which stops the merge with the remaining keys unprocessed.
                case "CreateTimeStamp":
                    tempLong = DictionaryTool.TryGetLong(attrDic, "CreateTimeStamp");
                    CreateTimeStamp = new DateTime(tempLong);
                    break;
                case "Name":
                    Name = DictionaryTool.TryGetString(attrDic, "Name");
                    break;
                // The incoming key is upper-case "VIPLevel" while the property is VipLevel.
                case "VIPLevel":
                    VipLevel = DictionaryTool.TryGetInt(attrDic, "VIPLevel");
                    break;
                case "LevelUpRewardLevel":
                    LevelUpRewardLevel = DictionaryTool.TryGetInt(attrDic, "LevelUpRewardLevel");
                    break;
                case "Exp":
                    Exp = DictionaryTool.TryGetLong(attrDic, "Exp");
                    break;
                case "Level":
                    Level = DictionaryTool.TryGetInt(attrDic, "Level");
                    break;
                case "Sex":
                    Sex = DictionaryTool.TryGetSex(attrDic, "Sex");
                    break;
                case "Birthday":
                    Birthday = DictionaryTool.TryGetDate(attrDic, "Birthday");
                    break;
                // The incoming key is shortened to "Constell".
                case "Constell":
                    Constellation = DictionaryTool.TryGetConstellation(attrDic, "Constell");
                    break;
                case "Location":
                    Location = DictionaryTool.TryGetInt(attrDic, "Location");
                    break;
                // The avatar arrives under "HeadIcon" and lands in Avatar.
                case "HeadIcon":
                    Avatar = DictionaryTool.TryGetString(attrDic, "HeadIcon");
                    break;
                case "Sign":
                    Sign = DictionaryTool.TryGetString(attrDic, "Sign");
                    break;
                case "Intimacy":
                    Intimacy = DictionaryTool.TryGetInt(attrDic, "Intimacy");
                    break;
                case "LoverId":
                    LoverId = DictionaryTool.TryGetULong(attrDic, "LoverId");
                    break;
                case "LoverName":
                    LoverName = DictionaryTool.TryGetString(attrDic, "LoverName");
                    break;
                case "DGContribute":
                    DGContribute = DictionaryTool.TryGetInt(attrDic, "DGContribute");
                    break;
                case "Popularity":
                    Popularity = DictionaryTool.TryGetInt(attrDic, "Popularity");
                    break;
                case "Cloth_Hair":
                    ClothHair = DictionaryTool.TryGetInt(attrDic, "Cloth_Hair");
                    break;
                case "Cloth_Coat":
                    ClothCoat = DictionaryTool.TryGetInt(attrDic, "Cloth_Coat");
                    break;
                case "Cloth_Pant":
                    ClothPant = DictionaryTool.TryGetInt(attrDic, "Cloth_Pant");
                    break;
                case "Cloth_Shoes":
                    ClothShoes = DictionaryTool.TryGetInt(attrDic, "Cloth_Shoes");
                    break;
                case "Cloth_Suit":
                    ClothSuit = DictionaryTool.TryGetInt(attrDic, "Cloth_Suit");
                    break;
                case "Cloth_Hand":
                    ClothHand = DictionaryTool.TryGetInt(attrDic, "Cloth_Hand");
                    break;
                case "Cloth_Head":
                    ClothHead = DictionaryTool.TryGetInt(attrDic, "Cloth_Head");
                    break;
                case "Surface_Shirt":
                    SurfaceShirt = DictionaryTool.TryGetInt(attrDic, "Surface_Shirt");
                    break;
                case "Surface_Sock":
                    SurfaceSock = DictionaryTool.TryGetInt(attrDic, "Surface_Sock");
                    break;
                case "Accessory_Hat":
                    AccessoryHat = DictionaryTool.TryGetInt(attrDic, "Accessory_Hat");
                    break;
                case "Accessory_Face":
                    AccessoryFace = DictionaryTool.TryGetInt(attrDic, "Accessory_Face");
                    break;
                case "Accessory_Wing":
                    AccessoryWing = DictionaryTool.TryGetInt(attrDic, "Accessory_Wing");
                    break;
                case "Accessory_LeftCane":
                    AccessoryLeftCane = DictionaryTool.TryGetInt(attrDic, "Accessory_LeftCane");
                    break;
                case "Accessory_RightCane":
                    AccessoryRightCane = DictionaryTool.TryGetInt(attrDic, "Accessory_RightCane");
                    break;
                case "Accessory_Shoulder":
                    AccessoryShoulder = DictionaryTool.TryGetInt(attrDic, "Accessory_Shoulder");
                    break;
                case "Accessory_Wrist":
                    AccessoryWrist = DictionaryTool.TryGetInt(attrDic, "Accessory_Wrist");
                    break;
                case "Accessory_Hip":
                    AccessoryHip = DictionaryTool.TryGetInt(attrDic, "Accessory_Hip");
                    break;
                case "Accessory_Arm":
                    AccessoryArm = DictionaryTool.TryGetInt(attrDic, "Accessory_Arm");
                    break;
                case "Accessory_Leg":
                    AccessoryLeg = DictionaryTool.TryGetInt(attrDic, "Accessory_Leg");
                    break;
                case "Jewelry_Neck":
                    JewelryNeck = DictionaryTool.TryGetInt(attrDic, "Jewelry_Neck");
                    break;
                case "Jewelry_Ear":
                    JewelryEar = DictionaryTool.TryGetInt(attrDic, "Jewelry_Ear");
                    break;
                case "Jewelry_LeftFinger":
                    JewelryLeftFinger = DictionaryTool.TryGetInt(attrDic, "Jewelry_LeftFinger");
                    break;
                case "Jewelry_RightFinger":
                    JewelryRightFinger = DictionaryTool.TryGetInt(attrDic, "Jewelry_RightFinger");
                    break;
                case "ChatForbiddenTime":
                    ChatForbiddenTime = DictionaryTool.TryGetLong(attrDic, "ChatForbiddenTime");
                    break;
                case "IsMarried":
                    IsMarried = DictionaryTool.TryGetBool(attrDic, "IsMarried");
                    break;
                case "CoupleId":
                    CoupleId = DictionaryTool.TryGetULong(attrDic, "CoupleId");
                    break;
                // The incoming key is "Blood" while the property is BloodType.
                case "Blood":
                    BloodType = DictionaryTool.TryGetBloodType(attrDic, "Blood");
                    break;
                // Goes through the PuName setter, so a null read back here still reads as an empty
                // string later.
                case "PuName":
                    PuName = DictionaryTool.TryGetString(attrDic, "PuName");
                    break;
                case "Puid":
                    Puid = DictionaryTool.TryGetString(attrDic, "Puid");
                    break;
                // Read as uint; SetDanceGroupId writes the same property directly.
                case "DanceGroupId":
                    DanceGroupId = DictionaryTool.TryGetUInt32(attrDic, "DanceGroupId");
                    break;
                case "DanceGroupName":
                    DanceGroupName = DictionaryTool.TryGetString(attrDic, "DanceGroupName");
                    break;
                case "DanceGroupBadgeIndex":
                    DanceGroupBadgeIndex = DictionaryTool.TryGetInt(attrDic, "DanceGroupBadgeIndex");
                    break;
                case "IsMomoIdVisible":
                    IsMomoIdVisible = DictionaryTool.TryGetBool(attrDic, "IsMomoIdVisible");
                    break;
                // Server line values arrive as "LineId" and "LineName" and fill CurLineId and
                // CurLineName.
                case "LineId":
                    CurLineId = DictionaryTool.TryGetInt(attrDic, "LineId");
                    break;
                case "LineName":
                    CurLineName = DictionaryTool.TryGetString(attrDic, "LineName");
                    break;
                // "VIPExp" and "IsVIP" are upper-case in the incoming data.
                case "VIPExp":
                    VipExp = DictionaryTool.TryGetLong(attrDic, "VIPExp");
                    break;
                case "IsVIP":
                    IsVip = DictionaryTool.TryGetBool(attrDic, "IsVIP");
                    break;
                case "CurrencyG":
                    CurrencyG = DictionaryTool.TryGetLong(attrDic, "CurrencyG");
                    break;
                case "CurrencyM":
                    CurrencyM = DictionaryTool.TryGetLong(attrDic, "CurrencyM");
                    break;
                case "Coupon":
                    Coupon = DictionaryTool.TryGetLong(attrDic, "Coupon");
                    break;
                case "VipDiscountLimit":
                    VipDiscountLimit = DictionaryTool.TryGetLong(attrDic, "VipDiscountLimit");
                    break;
                case "IsFirstCharged":
                    IsFirstCharged = DictionaryTool.TryGetBool(attrDic, "IsFirstCharged");
                    break;
                case "IsPuInfoVisible":
                    IsPuInfoVisible = DictionaryTool.TryGetBool(attrDic, "IsPuInfoVisible");
                    break;
                case "AuthSessionId":
                    AuthSessionId = DictionaryTool.TryGetInt(attrDic, "AuthSessionId");
                    break;
                case "CoupleLevel":
                    CoupleLevel = DictionaryTool.TryGetInt(attrDic, "CoupleLevel");
                    break;
                // Read as an int and cast, so any int is kept as an EDGJob value whether or not a
                // named member has it.
                case "DanceGroupJobPosition":
                    DanceGroupJobPosition = (EDGJob) DictionaryTool.TryGetInt(attrDic, "DanceGroupJobPosition");
                    break;
                case "IsMomoMember":
                    IsMomoMember = DictionaryTool.TryGetBool(attrDic, "IsMomoMember");
                    break;
                case "MomoMemberLevel":
                    MomoMemberLevel = DictionaryTool.TryGetInt(attrDic, "MomoMemberLevel");
                    break;
                case "Medal1":
                    Medal1 = DictionaryTool.TryGetInt(attrDic, "Medal1");
                    break;
                case "Medal2":
                    Medal2 = DictionaryTool.TryGetInt(attrDic, "Medal2");
                    break;
                case "Medal3":
                    Medal3 = DictionaryTool.TryGetInt(attrDic, "Medal3");
                    break;
                case "Medal4":
                    Medal4 = DictionaryTool.TryGetInt(attrDic, "Medal4");
                    break;
                case "Medal5":
                    Medal5 = DictionaryTool.TryGetInt(attrDic, "Medal5");
                    break;
                case "Medal6":
                    Medal6 = DictionaryTool.TryGetInt(attrDic, "Medal6");
                    break;
                case "Medal7":
                    Medal7 = DictionaryTool.TryGetInt(attrDic, "Medal7");
                    break;
                case "Medal8":
                    Medal8 = DictionaryTool.TryGetInt(attrDic, "Medal8");
                    break;
                case "Medal9":
                    Medal9 = DictionaryTool.TryGetInt(attrDic, "Medal9");
                    break;
                case "Medal10":
                    Medal10 = DictionaryTool.TryGetInt(attrDic, "Medal10");
                    break;
                // Cast straight from the int, so an unnamed value such as 7 is stored as
                // (EMaskSex)7 without error.
                case "MaskSex":
                    tempI = DictionaryTool.TryGetInt(attrDic, "MaskSex");
                    MaskSex = (EMaskSex) tempI;
                    break;
                case "SkinColour":
                    // Cast the same way as MaskSex; any int becomes an ESkinColor value.
                    tempN = DictionaryTool.TryGetInt(attrDic, "SkinColour");
                    SkinColour = (ESkinColor) tempN;
                    break;
                // An unknown key is still stored in m_AttrDic above and only logged here; it never
                // stops the merge, a null value included.
                default:
                    Debug.LogError("Attribute need to add : " + keys[i]+" type : "+attrDic[keys[i]]?.GetType());
                    break;
            }
        }
    }
    
    /// <summary>
    /// The only method here that sets RoleId; Merge has no case for a role id key.
    /// </summary>
    public void SetRoleId(ulong roleId)
    {
        RoleId = roleId;
    }

    /// <summary>
    /// Writes the same property that Merge fills from "DanceGroupId", so whichever runs last wins.
    /// </summary>
    public void SetDanceGroupId(uint danceGroupId)
    {
        DanceGroupId = danceGroupId;
    }

    public bool HasDanceGroup()
    {
        // A DanceGroupId of 0 means no dance group; it is also the value before any merge.
        return !(DanceGroupId == 0);
    }

    /// <summary>
    /// 判断是否为男
    /// </summary>
    public bool IsBoy()
    {
        // Before Sex is merged it holds the enum's zero value, so the result then depends on
        // whether ESex.Male is that zero value.
        return Sex == ESex.Male;
    }

    /// <summary>
    /// Maps a currency id to a balance: 1 gives CurrencyG, 2 gives CurrencyM, and 3 gives Coupon.
    /// Any other id returns 0, which cannot be told apart from an empty balance.
    /// </summary>
    internal long GetCurrencyCount(int id)
    {
        switch (id)
        {
            case 1:
                return CurrencyG;
            case 2:
                return CurrencyM;
            case 3:
                return Coupon;
        }
        return 0;
    }
}
