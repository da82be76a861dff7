/*
 * The constructor starts an async load of the effect prefab. Callers poll EffectReady and only
 * then call CreateFigure, which instantiates the prefab and collects each child node with its bone
 * name through BoneLoader. The node list and the bone map are filled only there, so EffectNodes is
 * null until CreateFigure has run, and ChangeLight, ReleaseFigure and GetAssignBoneName need that
 * call first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item's effect: loads the effect model and hands out its nodes with the bones they hang on.
/// </summary>
public class EffectFigure
{
    //光效模型目录
    private static string s_EffectPath = "Effect/";

    private string m_strEffectID = null;

    //模型加载
    private ResourceRequest m_LoadRequest = null;

    //实例化的模型
    private GameObject m_EffectModel = null;

    private List<GameObject> m_EffectNodes = null;

    //部件挂的骨骼
    private Dictionary<GameObject, string> m_AssignBones = new Dictionary<GameObject, string>();

    public EffectFigure(string strEffectID, string strEffectRes)
    {
        m_strEffectID = strEffectID;
        m_LoadRequest = Resources.LoadAsync<GameObject>(s_EffectPath + strEffectRes);
    }

    public bool EffectReady
    {
        get { return m_LoadRequest.isDone; }
    }

    public string EffectID
    {
        get { return m_strEffectID; }
    }

    public List<GameObject> EffectNodes
    {
        get { return m_EffectNodes; }
    }

    public void CreateFigure(bool bUseLightProb)
    {
        // Needs EffectReady to be true, because the request's asset is null before the load
        // finishes.
        m_EffectModel = (GameObject)Object.Instantiate(m_LoadRequest.asset);
        BoneLoader.CollectAssignNodes(m_EffectModel.transform, m_EffectModel.transform, m_AssignBones);
        m_EffectNodes = new List<GameObject>(m_AssignBones.Keys);

        ChangeLight(bUseLightProb);
    }

    public string GetAssignBoneName(GameObject node)
    {
        // Throws KeyNotFoundException for a node that CreateFigure did not collect.
        return m_AssignBones[node];
    }

    public Vector3 GetAssignBonePosition(GameObject node)
    {
        // Returns the node's offset in its parent's local space, not a world position.
        return node.transform.localPosition;
    }

    public Vector3 GetAssignBoneRotation(GameObject node)
    {
        return node.transform.localEulerAngles;
    }

    public void ChangeLight(bool bUseLightProb)
    {
        for (int i = 0; i < m_EffectNodes.Count; i++)
        {
            BodyFigure.SetLight(m_EffectNodes[i], bUseLightProb);
        }
    }

    /// <summary>
    /// 销毁光效部件和模型
    /// </summary>
    public void ReleaseFigure()
    {
        for (int i = 0; i < m_EffectNodes.Count; i++)
        {
            Object.Destroy(m_EffectNodes[i]);
        }
        // After clearing, EffectNodes is empty, so a later ChangeLight loops over nothing.
        m_EffectNodes.Clear();

        Object.Destroy(m_EffectModel);
        m_EffectModel = null;
    }
}
