/*
 * One body part of an avatar, built in two steps. LoadFigure picks the subclass from the item type
 * (cloth, surface, accessory or jewelry, else plain), records id, type, resource name and skin
 * color, and starts an asynchronous load from "Avatar/" plus the resource name. Once BodyReady is
 * true, CreateFigure instantiates the asset, lets the subclass collect its nodes through
 * CollectNodes, then applies the layer and light-probe setting to the model and every collected
 * node. ReleaseFigure destroys nodes and model but keeps the id, type and recorded bone names.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The model of one body slot: LoadFigure makes the kind the slot needs and starts loading it.
/// </summary>
public class BodyFigure
{
    //身体部件模型目录
    protected static string s_AvatarPath = "Avatar/";

    private int m_nFigureID = 0;
    private StaticData.EItemType m_eBodyType = StaticData.EItemType.None;
    private string m_strBodyRes = null;
    protected ESkinColor m_eSkinColor = ESkinColor.ToggleWhite;

    //模型加载
    private ResourceRequest m_LoadRequest = null;

    //实例化的模型
    protected GameObject m_FigureModel = null;

    //挂到身体上的部件
    protected List<GameObject> m_FigureNodes = new List<GameObject>();

    //蒙皮部件要绑定的骨骼
    private Dictionary<SkinnedMeshRenderer, string[]> m_BindBoneNames = new Dictionary<SkinnedMeshRenderer, string[]>();

    public bool BodyReady
    {
        // Only LoadFigure sets the request, so a figure not made by it throws
        // NullReferenceException here.
        get { return m_LoadRequest.isDone; }
    }

    public StaticData.EItemType BodyType
    {
        get { return m_eBodyType; }
    }

    public string BodyRes
    {
        get { return m_strBodyRes; }
    }

    public int FigureID
    {
        get { return m_nFigureID; }
    }

    /// <summary>
    /// 按部位创建衣服、皮肤或挂件(首饰也是挂件)，并开始加载模型
    /// </summary>
    public static BodyFigure LoadFigure(int nFigureID, StaticData.EItemType eBodyType, string strBodyRes, ESkinColor eSkinColor)
    {
        BodyFigure bodyFigure = null;
        // Checks run cloth, surface, then accessory or jewelry; a type matching several gets the
        // first.
        if (GlobalFunc.IsClothPart(eBodyType))
        {
            bodyFigure = new Body_Cloth();
        }
        else if (GlobalFunc.IsSurfacePart(eBodyType))
        {
            bodyFigure = new Body_Surface();
        }
        else if (GlobalFunc.IsAccessoryPart(eBodyType) || GlobalFunc.IsJewelryPart(eBodyType))
        {
            bodyFigure = new Body_Accessory();
        }
        else
        {
            bodyFigure = new BodyFigure();
        }

        bodyFigure.m_nFigureID = nFigureID;
        bodyFigure.m_eBodyType = eBodyType;
        bodyFigure.m_strBodyRes = strBodyRes;
        bodyFigure.m_eSkinColor = eSkinColor;
        // Loading starts at once; callers wait for BodyReady before calling CreateFigure.
        bodyFigure.m_LoadRequest = Resources.LoadAsync<GameObject>(s_AvatarPath + strBodyRes);

        return bodyFigure;
    }

    /// <summary>
    /// 实例化模型，收集部件
    /// </summary>
    public void CreateFigure(EGameLayer eLayer, bool bUseLightProb)
    {
        // If the resource was missing the asset is null and Unity's Instantiate throws.
        m_FigureModel = (GameObject)Object.Instantiate(m_LoadRequest.asset);
        // Nodes are collected before the layer and light passes so the subclass's nodes receive
        // them too.
        CollectNodes();

        ChangeLayer(eLayer);
        ChangeLight(bUseLightProb);
    }

    //收集部件
    protected virtual void CollectNodes()
    {
    }

    //收集蒙皮部件和它们绑定的骨骼
    protected void CollectSkinnedNodes(List<SkinnedMeshRenderer> skinnedNodes)
    {
        // Without includeInactive, renderers on inactive objects are skipped and never bound.
        SkinnedMeshRenderer[] renderers = m_FigureModel.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            Transform[] bones = renderers[i].bones;
            string[] szBoneNames = new string[bones.Length];
            for (int j = 0; j < bones.Length; j++)
            {
                // Each bone is stored as its path from the model root, as BoneLoader.GetBonePath
                // builds it, so it can be looked up by name later.
                szBoneNames[j] = BoneLoader.GetBonePath(bones[j], m_FigureModel.transform);
            }

            m_BindBoneNames.Add(renderers[i], szBoneNames);
            skinnedNodes.Add(renderers[i]);
            m_FigureNodes.Add(renderers[i].gameObject);
        }
    }

    public string[] GetBindBoneNames(SkinnedMeshRenderer node)
    {
        // A renderer this figure did not collect throws KeyNotFoundException.
        return m_BindBoneNames[node];
    }

    public void ChangeLayer(EGameLayer eLayer)
    {
        SetLayer(m_FigureModel.transform, (int)eLayer);
        // Collected nodes are set one by one as well, which covers nodes no longer under the
        // model.
        for (int i = 0; i < m_FigureNodes.Count; i++)
        {
            SetLayer(m_FigureNodes[i].transform, (int)eLayer);
        }
    }

    public void ChangeLight(bool bUseLightProb)
    {
        SetLight(m_FigureModel, bUseLightProb);
        for (int i = 0; i < m_FigureNodes.Count; i++)
        {
            SetLight(m_FigureNodes[i], bUseLightProb);
        }
    }

    /// <summary>
    /// 销毁部件和模型，FigureID仍可读
    /// </summary>
    public void ReleaseFigure()
    {
        // Nodes are destroyed on their own for the same reason; Unity's Destroy takes effect at
        // the end of the frame.
        for (int i = 0; i < m_FigureNodes.Count; i++)
        {
            Object.Destroy(m_FigureNodes[i]);
        }
        m_FigureNodes.Clear();

        Object.Destroy(m_FigureModel);
        // With the model null, ChangeLayer or ChangeLight after release throws until CreateFigure
        // runs again.
        m_FigureModel = null;
    }

    /// <summary>
    /// Recurses once per level, so every descendant gets the layer.
    /// </summary>
    private static void SetLayer(Transform node, int nLayer)
    {
        node.gameObject.layer = nLayer;
        for (int i = 0; i < node.childCount; i++)
        {
            SetLayer(node.GetChild(i), nLayer);
        }
    }

    //节点及其子节点的渲染是否用光照探针(光效也用)
    public static void SetLight(GameObject node, bool bUseLightProb)
    {
        // Without includeInactive, renderers on inactive objects keep their old setting.
        Renderer[] renderers = node.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].useLightProbes = bUseLightProb;
        }
    }
}
