/// <summary>
/// The activity a good is sold under (0: none).
/// </summary>
public enum EActivityGoodsType
{
    Discounts = 1,  //打折
    Seckilling = 2, //秒杀
}
