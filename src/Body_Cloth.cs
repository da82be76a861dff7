/*
 * A cloth part. CollectNodes gathers every skinned mesh, loads the skin material for the figure's
 * skin color, and puts it on meshes whose names end in _body or _leg. ChangeBodySurface and
 * ChangeLegSurface swap those meshes to another material; the Revert methods put the skin material
 * back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cloth part: skinned meshes bound to the body skeleton; meshes showing bare skin take the skin or surface material.
/// </summary>
public class Body_Cloth : BodyFigure
{
    //露出上身皮肤的部件名后缀
    private static string s_BodySkinSuffix = "_body";

    //露出腿部皮肤的部件名后缀
    private static string s_LegSkinSuffix = "_leg";

    private List<SkinnedMeshRenderer> m_ClothBodyNodes = new List<SkinnedMeshRenderer>();

    //肤色材质
    private Material m_SkinMaterial = null;

    public List<SkinnedMeshRenderer> ClothBodyNodes
    {
        get { return m_ClothBodyNodes; }
    }

    protected override void CollectNodes()
    {
        CollectSkinnedNodes(m_ClothBodyNodes);

        // The color's integer value names the file, so a value of 2 loads skin_2; a missing file
        // gives null, and the bare-skin meshes then get no material.
        m_SkinMaterial = Resources.Load<Material>(s_AvatarPath + "Skin/skin_" + (int)m_eSkinColor);
        RevertBodySurface();
        RevertLegSurface();
    }

    public void ChangeBodySurface(Material surfaceMaterial)
    {
        SetSkinMaterial(s_BodySkinSuffix, surfaceMaterial);
    }

    public void ChangeLegSurface(Material surfaceMaterial)
    {
        SetSkinMaterial(s_LegSkinSuffix, surfaceMaterial);
    }

    public void RevertBodySurface()
    {
        SetSkinMaterial(s_BodySkinSuffix, m_SkinMaterial);
    }

    public void RevertLegSurface()
    {
        SetSkinMaterial(s_LegSkinSuffix, m_SkinMaterial);
    }

    private void SetSkinMaterial(string strSkinSuffix, Material skinMaterial)
    {
        for (int i = 0; i < m_ClothBodyNodes.Count; i++)
        {
            // Suffix match is case-sensitive; meshes with other names never change.
            if (m_ClothBodyNodes[i].name.EndsWith(strSkinSuffix))
            {
                m_ClothBodyNodes[i].sharedMaterial = skinMaterial;
            }
        }
    }
}
