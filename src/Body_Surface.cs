using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A surface part (shirt or sock skin): skinned meshes whose material covers the clothes' bare skin.
/// </summary>
public class Body_Surface : BodyFigure
{
    private List<SkinnedMeshRenderer> m_SurfaceBodyNode = new List<SkinnedMeshRenderer>();

    public List<SkinnedMeshRenderer> SurfaceBodyNode
    {
        get { return m_SurfaceBodyNode; }
    }

    //皮肤材质，取第一个部件的材质
    public Material SurfaceBodyMaterial
    {
        get { return m_SurfaceBodyNode.Count > 0 ? m_SurfaceBodyNode[0].sharedMaterial : null; }
    }

    protected override void CollectNodes()
    {
        CollectSkinnedNodes(m_SurfaceBodyNode);
    }
}
