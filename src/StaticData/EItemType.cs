namespace StaticData
{
    /// <summary>
    /// The item slots a player wears, in the order of the attribute keys. The cloth slots run
    /// from Cloth_Hair to Cloth_Hand without a gap; None and Max bound every slot.
    /// </summary>
    public enum EItemType
    {
        None = 0,
        Cloth_Hair,             //头发
        Cloth_Coat,             //上衣
        Cloth_Pant,             //裤子
        Cloth_Shoes,            //鞋子
        Cloth_Suit,             //套装
        Cloth_Hand,             //手
        Cloth_Head,             //头部
        Surface_Shirt,          //衬衫（美模感衣服）
        Surface_Sock,           //袜子（美模感鞋子）
        Accessory_Hat,          //帽部
        Accessory_Face,         //脸部
        Accessory_Wing,         //翅膀
        Accessory_LeftCane,     //左手杖
        Accessory_RightCane,    //右手杖
        Accessory_Shoulder,     //肩部
        Accessory_Wrist,        //腕部
        Accessory_Hip,          //胯部
        Accessory_Arm,          //臂部
        Accessory_Leg,          //腿部
        Jewelry_Neck,           //项颈
        Jewelry_Ear,            //耳部
        Jewelry_LeftFinger,     //左指
        Jewelry_RightFinger,    //右指
        Pet,                    //宠物
        Max,
    }
}
