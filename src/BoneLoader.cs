/*
 * Helpers over the body skeleton: CloneBone instantiates the Avatar/Bone prefab, GetBonePath names
 * a node by its path from a root, and CollectAssignNodes walks the Bip01 bones to find the parts
 * hung on them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clones the shared body skeleton and reads the bone layout of part models.
/// </summary>
public static class BoneLoader
{
    //身体骨骼预设
    private static string s_BonePath = "Avatar/Bone";

    //骨骼名前缀(模型中以此开头的节点是骨骼)
    private static string s_BonePrefix = "Bip01";

    /// <summary>
    /// 克隆身体骨骼(根下有Bip01)
    /// </summary>
    public static GameObject CloneBone()
    {
        return Object.Instantiate(Resources.Load<GameObject>(s_BonePath));
    }

    /// <summary>
    /// 骨骼相对模型根的路径，根自己为""
    /// </summary>
    public static string GetBonePath(Transform bone, Transform root)
    {
        string strPath = string.Empty;
        // Walks up to root, putting each name in front: bone C under B under root A gives "B/C". A
        // bone not under root runs past the top and throws NullReferenceException.
        for (Transform node = bone; node != root; node = node.parent)
        {
            strPath = strPath.Length == 0 ? node.name : node.name + "/" + strPath;
        }

        return strPath;
    }

    /// <summary>
    /// 挂件和光效模型按身体骨骼层级摆放：骨骼下不是骨骼的节点是要挂的部件，记下它所在骨骼的路径
    /// </summary>
    public static void CollectAssignNodes(Transform bone, Transform root, Dictionary<GameObject, string> assignNodes)
    {
        for (int i = 0; i < bone.childCount; i++)
        {
            Transform child = bone.GetChild(i);
            if (child.name.StartsWith(s_BonePrefix))
            {
                CollectAssignNodes(child, root, assignNodes);
            }
            else
            {
                // Each non-bone child maps to its parent bone's path; its own children are not
                // searched.
                assignNodes.Add(child.gameObject, GetBonePath(bone, root));
            }
        }
    }
}
