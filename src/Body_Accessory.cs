/*
 * An accessory or jewelry part. CollectNodes has BoneLoader find each non-bone node under the
 * model's Bip01 hierarchy and records the bone path it sat under; the nodes join both this list
 * and the base list, so layer, light and release cover them. Callers read that path with the
 * node's local position and rotation to place it. ChangeIdleAni stores a folder name from which
 * GetIdleClips loads clips.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An accessory or jewelry part: nodes hung on body bones, with idle clips matched by node name.
/// </summary>
public class Body_Accessory : BodyFigure
{
    private List<GameObject> m_AccessoryBodyNodes = new List<GameObject>();

    //部件挂的骨骼
    private Dictionary<GameObject, string> m_AssignBones = new Dictionary<GameObject, string>();

    private string m_strIdleAni = null;
    private string m_strSpecialAni = null;

    public List<GameObject> AccessoryBodyNodes
    {
        get { return m_AccessoryBodyNodes; }
    }

    public void ChangeIdleAni(string strAniName)
    {
        m_strIdleAni = strAniName;
    }

    public void ChangeSpecialAni(string strAniName)
    {
        m_strSpecialAni = strAniName;
    }

    protected override void CollectNodes()
    {
        BoneLoader.CollectAssignNodes(m_FigureModel.transform, m_FigureModel.transform, m_AssignBones);
        m_AccessoryBodyNodes.AddRange(m_AssignBones.Keys);
        m_FigureNodes.AddRange(m_AssignBones.Keys);
    }

    /// <summary>
    /// 站立动画目录下的动画，动画名以部件名开头
    /// </summary>
    public List<AnimationClip> GetIdleClips()
    {
        List<AnimationClip> idleClips = new List<AnimationClip>();
        if (!string.IsNullOrEmpty(m_strIdleAni))
        {
            // Loads every clip in Avatar/Animation/ plus the stored name; an unset or empty name
            // gives an empty list.
            idleClips.AddRange(Resources.LoadAll<AnimationClip>(s_AvatarPath + "Animation/" + m_strIdleAni));
        }

        return idleClips;
    }

    public string GetAssignBoneName(GameObject node)
    {
        return m_AssignBones[node];
    }

    public Vector3 GetAssignBonePosition(GameObject node)
    {
        return node.transform.localPosition;
    }

    public Vector3 GetAssignBoneRotation(GameObject node)
    {
        return node.transform.localEulerAngles;
    }
}
