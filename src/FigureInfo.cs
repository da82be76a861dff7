/// <summary>
/// What a body slot should show: the item id, its model and its accessory animations.
/// </summary>
public class FigureInfo
{
    //物品ID
    public int m_nFigureID = 0;

    //模型资源名
    public string m_strFigureRes = null;

    //挂件站立动画
    public string m_strIdleAni = null;

    //挂件特殊动画
    public string m_strSpecialAni = null;
}
