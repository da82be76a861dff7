/*
 * Dresses a character by attaching equipment and effect models to a skeleton cloned in Awake and
 * scaled by gender. Callers record the wanted item per slot in a normal table or a shapeshift
 * table, both FigureInfo arrays indexed by EItemType. ProcessBody compares the active table with
 * the installed BodyFigure array, waits until every new loader reports BodyReady, removes dropped
 * or replaced parts, installs new ones and rebuilds the effects named in each item's static data.
 * Body jobs are serialized by m_bInProcBody and effect installs by m_bInProcEffect, so later
 * callers wait a frame at a time. Cloth parts take their materials from the installed
 * Surface_Shirt and Surface_Sock parts.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PlayerBody : MonoBehaviour
{
    //身体加载标记
    private bool m_bInProcBody = false;
    /// <summary>
    /// Effect installs use their own flag, separate from m_bInProcBody. ProcessBody calls
    /// InstallEffect while it still holds the body flag, so with a shared flag that inner wait
    /// would never end.
    /// </summary>
    private bool m_bInProcEffect = false;

    //变身标记
    private bool m_bInShapeshift = false;

    //角色
    GamePlayer m_OwnerPlayer = null;

    //是否使用烘焙
    private bool m_bUseLightProb = true;

    //身体挂件节点
    private Transform m_BodyNode = null;
    /// <summary>
    /// Root of the cloned bone hierarchy. Cloth renderers are parented to it and accessories to
    /// bones found under it, so its scale (1.086 for boys, 1 otherwise) carries over to them.
    /// </summary>
    public Transform BodyNode
    {
        get { return m_BodyNode; }
    }

    //身体模型节点(骨骼)
    private Transform m_BipNode = null;
    /// <summary>
    /// Direct child named "Bip01" of the cloned hierarchy, looked up once in Awake. It is null if
    /// the clone has no such child.
    /// </summary>
    public Transform BipNode
    {
        get { return m_BipNode; }
    }

    //身体的Layer层
    private EGameLayer m_eBodyLayer = EGameLayer.Player_SceneBody;
    /// <summary>
    /// Layer given to each part when it is created. ChangeBodyLayer updates it and re-applies it to
    /// parts that are already ready.
    /// </summary>
    public EGameLayer BodyLayer
    {
        get { return m_eBodyLayer; }
    }

    /// <summary>
    /// Light-probe setting passed to parts and effects when they are created. ChangeBodyLight
    /// switches it on parts and effects that are already ready.
    /// </summary>
    public bool UseLightProb
    {
        get { return m_bUseLightProb; }
    }

    //除去在角色身体骨骼上左手和右手上的挂件, 外部模型(装备加载器)
    private FigureInfo[] m_szNormalInfo = new FigureInfo[(int)StaticData.EItemType.Max];

    //变身的装备信息
    private FigureInfo[] m_szShapeInfo = new FigureInfo[(int)StaticData.EItemType.Max];

    //身体部件(装备)
    private BodyFigure[] m_szBodyFigure = new BodyFigure[(int)StaticData.EItemType.Max];

    //光效
    private Dictionary<string, EffectFigure> m_EffectFigures = new Dictionary<string,EffectFigure>();

    //男体小体身体缩放
    private static float s_BoyScale = 1.086f;

    /// <summary>
    /// Reads the GamePlayer on the same GameObject, so that component and its PlayerAttr must be
    /// usable when Awake runs. Gender is checked only here, so the skeleton scale is set once and
    /// not revised later.
    /// </summary>
    void Awake()
    {
        //角色
        m_OwnerPlayer = gameObject.GetComponent<GamePlayer>();

        //身体挂件
        m_BodyNode = BoneLoader.CloneBone().transform;
        // The local transform is reset so the cloned skeleton sits exactly on this object's pivot.
        m_BodyNode.SetParent(this.transform);
        m_BodyNode.localPosition = Vector3.zero;
        m_BodyNode.localRotation = Quaternion.Euler(Vector3.zero);
        if (m_OwnerPlayer.PlayerAttr.AttrData.IsBoy())
        {
            m_BodyNode.localScale = s_BoyScale*Vector3.one;
        }
        else
        {
            m_BodyNode.localScale = Vector3.one;
        }

        //身体骨骼
        m_BipNode = m_BodyNode.Find("Bip01");
    }
    /// <summary>
    /// Releases every installed part. Each slot is cleared before UninstallBody, so when a surface
    /// part goes, the cloth re-application inside UninstallBody no longer finds that surface and
    /// keeps the reverted material.
    /// </summary>
    void OnDestroy()
    {
        for (StaticData.EItemType eBodyType = StaticData.EItemType.None; eBodyType < StaticData.EItemType.Max; eBodyType++)
        {
            BodyFigure bodyFigure = m_szBodyFigure[(int)eBodyType];
            m_szBodyFigure[(int)eBodyType] = null;

            UninstallBody(bodyFigure);
        }
    }

    //------------------------------------------------------------------------
    public IEnumerator ChangeNormalInfo(Dictionary<StaticData.EItemType, StaticData.ItemStaticData> dicFittingInfo)
    {
        // Only records wanted items in the normal table. Nothing is loaded or attached until a
        // later ProcessBody run reads that table, through RebuildBody or ExitShapeshift. While
        // shapeshifted, such changes stay hidden until exit. A null item value becomes a null
        // FigureInfo, which clears the slot, so the next ProcessBody removes that part.
        while (!BeginProcBody())
        {
            yield return null;
        }

        Dictionary<StaticData.EItemType, StaticData.ItemStaticData>.Enumerator itor = dicFittingInfo.GetEnumerator();

        while (itor.MoveNext())
        {
            KeyValuePair<StaticData.EItemType, StaticData.ItemStaticData> curFittingInfo = itor.Current;

            FigureInfo figureInfo = CreateFigureInfo(curFittingInfo.Value);
            ChangeNormalFigure(curFittingInfo.Key, figureInfo);
        }

        EndProcBody();
    }
    /// <summary>
    /// Single-slot form of the method above, with the same wait for the body flag and the same
    /// deferred effect.
    /// </summary>
    public IEnumerator ChangeNormalInfo(StaticData.EItemType eBodyType, StaticData.ItemStaticData itemInfo)
    {
        while (!BeginProcBody())
        {
            yield return null;
        }

        FigureInfo figureInfo = CreateFigureInfo(itemInfo);
        ChangeNormalFigure(eBodyType, figureInfo);

        EndProcBody();
    }

    //------------------------------------------------------------------------
    public IEnumerator EnterShapeshift(Dictionary<StaticData.EItemType, StaticData.ItemStaticData> dicFittingInfo)
    {
        while (!BeginProcBody())
        {
            yield return null;
        }

        // The whole shape table is emptied before it is filled, so any slot not named in
        // dicFittingInfo ends up null and its installed part is removed by ProcessBody. Example:
        // with normal items in five slots and two dictionary entries, three parts are removed and
        // two are replaced or kept.
        m_bInShapeshift = true;
        ClearShapeInfo();

        Dictionary<StaticData.EItemType, StaticData.ItemStaticData>.Enumerator itor = dicFittingInfo.GetEnumerator();
        while (itor.MoveNext())
        {
            KeyValuePair<StaticData.EItemType, StaticData.ItemStaticData> curFittingInfo = itor.Current;

            FigureInfo figureInfo = CreateFigureInfo(curFittingInfo.Value);
            ChangeShapeInfo(curFittingInfo.Key, figureInfo);
        }

        // The nested coroutine is driven by hand. Each step it yields costs this coroutine one
        // frame, and the body flag stays held throughout.
        IEnumerator itorProc = ProcessBody();
        while (itorProc.MoveNext())
        {
            yield return null;
        }

        EndProcBody();
    }

    /// <summary>
    /// Clears the flag and the shape table, then ProcessBody compares against the normal table. The
    /// normal items are restored, including any changed by ChangeNormalInfo during the shapeshift.
    /// </summary>
    public IEnumerator ExitShapeshift()
    {
        while (!BeginProcBody())
        {
            yield return null;
        }

        m_bInShapeshift = false;
        ClearShapeInfo();

        IEnumerator itorProc = ProcessBody();
        while (itorProc.MoveNext())
        {
            yield return null;
        }

        EndProcBody();
    }

    //------------------------------------------------------------------------
    public IEnumerator RebuildBody()
    {
        // Applies whatever the active table holds. Outside a shapeshift, this is what makes
        // ChangeNormalInfo calls take effect.
        while (!BeginProcBody())
        {
            yield return null;
        }

        IEnumerator itorProc = ProcessBody();
        while (itorProc.MoveNext())
        {
            yield return null;
        }

        EndProcBody();
    }

    //------------------------------------------------------------------------
    public IEnumerator InstallEffect(string strEffectID, string strEffectRes)
    {
        // Concurrent InstallEffect calls run one after another, each waiting a frame at a time for
        // the effect flag.
        while (!BeginProcEffect())
        {
            yield return null;
        }

        // An ID already present is skipped without loading anything, so installing the same ID
        // twice does not duplicate the effect.
        if (!m_EffectFigures.ContainsKey(strEffectID))
        {
            EffectFigure effectFigure = new EffectFigure(strEffectID, strEffectRes);
            // Waits until the effect resource reports ready before its objects are created.
            while (!effectFigure.EffectReady)
            {
                yield return null;
            }

            effectFigure.CreateFigure(m_bUseLightProb);

            // The entry is stored under the ID the figure reports, and UninstallEffect and
            // VisableEffectTail look it up by that key.
            m_EffectFigures.Add(effectFigure.EffectID, effectFigure);
            List<GameObject> effectPartNodes = effectFigure.EffectNodes;
            // Each effect node is hung on the bone its data names, with the given local position
            // and Euler rotation.
            for (int i = 0; i < effectPartNodes.Count; i++)
            {
                GameObject curEffectPart = effectPartNodes[i];

                string strBoneName = effectFigure.GetAssignBoneName(curEffectPart);
                Vector3 assignPosition = effectFigure.GetAssignBonePosition(curEffectPart);
                Vector3 assignRotation = effectFigure.GetAssignBoneRotation(curEffectPart);

                AssignExternEffectLocation(curEffectPart, strBoneName, assignPosition, assignRotation);
            }
        }

        EndProcEffect();
    }

    /// <summary>
    /// Removes the entry before releasing it, and ignores unknown IDs. A null entry is dropped
    /// without a release call.
    /// </summary>
    public void UninstallEffect(string strEffectID)
    {
        if (m_EffectFigures.ContainsKey(strEffectID))
        {
            EffectFigure removedEffect = m_EffectFigures[strEffectID];
            m_EffectFigures.Remove(strEffectID);

            if (removedEffect != null)
            {
                removedEffect.ReleaseFigure();
            }
        }
    }

    /// <summary>
    /// 隐藏撒粒子拖尾效果
    /// </summary>
    public void VisableEffectTail(string strEffectID,bool isVisable)
    {
        // Shows or hides the trail object of every MeleeWeaponTrail on the effect's nodes. IDs
        // that are not installed and nodes without that component are left alone, and the effect
        // itself stays installed.
        if (m_EffectFigures.ContainsKey(strEffectID))
        {
            EffectFigure removedEffect = m_EffectFigures[strEffectID];
            if (removedEffect != null)
            {
                List<GameObject> effectPartNodes = removedEffect.EffectNodes;
                if(effectPartNodes != null)
                {
                    for (int i = 0; i < effectPartNodes.Count; i++)
                    {
                        MeleeWeaponTrail trailComponent = effectPartNodes[i].GetComponent<MeleeWeaponTrail>();
                        if (trailComponent != null)
                        {
                            trailComponent._trailObject.SetActive(isVisable);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 改变身体Layer层
    /// </summary>
    public void ChangeBodyLayer(EGameLayer eBodyLayer)
    {
        // Acts only when the layer actually changes. Parts that are not ready are skipped here;
        // parts installed later get m_eBodyLayer through CreateFigure. Effects are not moved to
        // the new layer.
        if (m_eBodyLayer != eBodyLayer)
        {
            m_eBodyLayer = eBodyLayer;

            for (StaticData.EItemType eBodyType = StaticData.EItemType.None; eBodyType < StaticData.EItemType.Max; eBodyType++)
            {
                BodyFigure bodyFigure = m_szBodyFigure[(int)eBodyType];
                if (bodyFigure != null && bodyFigure.BodyReady)
                {
                    bodyFigure.ChangeLayer(m_eBodyLayer);
                }
            }
        }
    }

    /// <summary>
    /// 改变身体灯光
    /// </summary>
    public void ChangeBodyLight(bool bUseLightProb)
    {
        // Same pattern as ChangeBodyLayer, but ready effects are updated as well as body parts.
        if (m_bUseLightProb != bUseLightProb)
        {
            m_bUseLightProb = bUseLightProb;

            for (StaticData.EItemType eBodyType = StaticData.EItemType.None; eBodyType < StaticData.EItemType.Max; eBodyType++)
            {
                BodyFigure bodyFigure = m_szBodyFigure[(int)eBodyType];
                if(bodyFigure != null && bodyFigure.BodyReady)
                {
                    bodyFigure.ChangeLight(m_bUseLightProb);
                }
            }

            foreach (EffectFigure effectFigure in m_EffectFigures.Values)
            {
                if(effectFigure.EffectReady)
                {
                    effectFigure.ChangeLight(m_bUseLightProb);
                }
            }
        }
    }

    /// <summary>
    /// 播放挂件的站立动画
    /// </summary>
    public void ReplayAllAccessoryAnis()
    {
        // Visits the slots whose type GlobalFunc.IsAccessoryPart accepts and restarts their idle
        // animation.
        for (StaticData.EItemType eBodyType = StaticData.EItemType.None; eBodyType < StaticData.EItemType.Max; eBodyType++)
        {
            BodyFigure bodyFigure = m_szBodyFigure[(int)eBodyType];
            if (bodyFigure != null && GlobalFunc.IsAccessoryPart(bodyFigure.BodyType))
            {
                ReplayAccessoryAni((Body_Accessory)bodyFigure);
            }
        }
    }

    //------------------------------------------------------------------------
    //创建装备数据
    private FigureInfo CreateFigureInfo(StaticData.ItemStaticData itemInfo)
    {
        // Copies the item Id and ModuleName. The idle animation name comes from
        // AccessoryAnimaStaticData looked up by the same Id and stays unset when there is none. A
        // null item gives null, which callers store to empty the slot.
        FigureInfo figureInfo = null;
        if (itemInfo != null)
        {
            figureInfo = new FigureInfo();
            figureInfo.m_nFigureID = itemInfo.Id;
            figureInfo.m_strFigureRes = itemInfo.ModuleName;
            StaticData.AccessoryAnimaStaticData accessoryAniInfo = GlobalFunc.GetStaticDataById<StaticData.AccessoryAnimaStaticData>(itemInfo.Id);
            if (accessoryAniInfo != null)
            {
                figureInfo.m_strIdleAni = accessoryAniInfo.Animation1;
            }
        }

        return figureInfo;
    }

    //开始加载身体流程
    private bool BeginProcBody()
    {
        // Try-lock: it takes the flag and returns true only when the flag is free. Callers loop on
        // it with yield return null and call EndProcBody at the end of their work, which lets the
        // next waiting job proceed.
        if (m_bInProcBody)
        {
            return false;
        }

        m_bInProcBody = true;
        return true;
    }

    //结束加载身体流程
    private void EndProcBody()
    {
        m_bInProcBody = false;
    }

    //开始加载身体光效流程
    private bool BeginProcEffect()
    {
        // Same try-lock as BeginProcBody, for effect installs.
        if (m_bInProcEffect)
        {
            return false;
        }

        m_bInProcEffect = true;
        return true;
    }

    //结束加载身体光效流程
    private void EndProcEffect()
    {
        m_bInProcEffect = false;
    }

    //------------------------------------------------------------------------
    //改变普通装备
    private void ChangeNormalFigure(StaticData.EItemType eBodyType, FigureInfo figureInfo)
    {
        // None and Max fall outside the valid slot range and are ignored, so index 0 is never
        // written.
        if (eBodyType > StaticData.EItemType.None && eBodyType < StaticData.EItemType.Max)
        {
            m_szNormalInfo[(int)eBodyType] = ConvertFigureInfo(figureInfo);
        }
    }

    /// <summary>
    /// 转换玩家头型数据
    /// </summary>
    private FigureInfo ConvertFigureInfo(FigureInfo figureInfo)
    {
        // Modifies the passed object itself and returns the same reference; CreateFigureInfo makes
        // a fresh object for each call. For figure IDs 710000 and 720000, the resource becomes a
        // _black variant for ToggleBlack or a _yellow variant for ToggleYellow, and other skin
        // colors keep ModuleName. Example: ID 720000 with ToggleYellow gives
        // "head_0720000_yellow". Skin color is read when the item is recorded, not when it is
        // installed.
        FigureInfo tFigureInfo = figureInfo;

        if (tFigureInfo != null)
        {
            ESkinColor eColor = m_OwnerPlayer.PlayerAttr.AttrData.SkinColour;

            //卢米恩(黑/白)头
            if (tFigureInfo.m_nFigureID == 710000)
            {
                if (eColor == ESkinColor.ToggleBlack)
                {
                    tFigureInfo.m_strFigureRes = "head_0710000_black";
                }
                else if (eColor == ESkinColor.ToggleYellow)
                {
                    tFigureInfo.m_strFigureRes = "head_0710000_yellow";
                }

            }
            //卢米恩(黑/白)头
            else if (tFigureInfo.m_nFigureID == 720000)
            {
                if (eColor == ESkinColor.ToggleBlack)
                {
                    tFigureInfo.m_strFigureRes = "head_0720000_black";
                }
                else if (eColor == ESkinColor.ToggleYellow)
                {
                    tFigureInfo.m_strFigureRes = "head_0720000_yellow";
                }
            }
        }



        return tFigureInfo;
    }

    //改变变身装备
    private void ChangeShapeInfo(StaticData.EItemType eBodyType, FigureInfo figureInfo)
    {
        // Same slot range rule as ChangeNormalFigure, but it writes the shapeshift table.
        if (eBodyType > StaticData.EItemType.None && eBodyType < StaticData.EItemType.Max)
        {
            m_szShapeInfo[(int)eBodyType] = ConvertFigureInfo(figureInfo);
        }
    }

    //清空变身装备
    private void ClearShapeInfo()
    {
        for (int i = 0; i < m_szShapeInfo.Length; i++)
        {
            m_szShapeInfo[i] = null;
        }
    }

    //------------------------------------------------------------------------
    //收集当前变动的部件
    private void CollectChange(List<BodyFigure> installFigures, List<StaticData.EItemType> uninstallParts, List<StaticData.EItemType> sameParts)
    {
        // For each slot, compares the wanted info from the active table with the installed figure
        // by resource name only. No part installed means load; a different resource means mark the
        // old part for removal and load the new one; the same resource means keep it. Wanted info
        // absent while a part is installed means remove. Loading starts here, but nothing is
        // attached yet. An item with a different ID but the same resource keeps the installed part
        // and its FigureID.
        for (StaticData.EItemType eBodyType = StaticData.EItemType.None; eBodyType < StaticData.EItemType.Max; eBodyType++)
        {
            FigureInfo currentInfo = m_bInShapeshift ? m_szShapeInfo[(int)eBodyType] : m_szNormalInfo[(int)eBodyType];
            BodyFigure currentFigure = m_szBodyFigure[(int)eBodyType];

            if (currentInfo != null)
            {
                BodyFigure willInstallFigure = null;
                ESkinColor eColor = m_OwnerPlayer.PlayerAttr.AttrData.SkinColour;

                if (currentFigure == null)
                {
                    willInstallFigure = BodyFigure.LoadFigure(currentInfo.m_nFigureID, eBodyType, currentInfo.m_strFigureRes, eColor);
                }
                else if (currentFigure.BodyRes != currentInfo.m_strFigureRes)
                {
                    uninstallParts.Add(currentFigure.BodyType);
                    willInstallFigure = BodyFigure.LoadFigure(currentInfo.m_nFigureID, eBodyType, currentInfo.m_strFigureRes, eColor);
                }
                else if (currentFigure.BodyRes == currentInfo.m_strFigureRes)
                {
                    sameParts.Add(currentFigure.BodyType);
                }

                if (willInstallFigure != null)
                {
                    // Accessory loaders get their idle and special animation names before
                    // PrepareBody waits on them and InstallBody attaches them.
                    if (GlobalFunc.IsAccessoryPart(willInstallFigure.BodyType))
                    {
                        Body_Accessory accessoryFigure = (Body_Accessory)willInstallFigure;
                        accessoryFigure.ChangeIdleAni(currentInfo.m_strIdleAni);
                        accessoryFigure.ChangeSpecialAni(currentInfo.m_strSpecialAni);
                    }

                    installFigures.Add(willInstallFigure);
                }
            }
            else
            {
                if (currentFigure != null)
                {
                    uninstallParts.Add(currentFigure.BodyType);
                }
            }
        }
    }

    //处理身体资源是否加载完成
    private IEnumerator PrepareBody(List<BodyFigure> installFigures)
    {
        // Waits for the loaders in list order, checking once per frame. It ends only when every
        // loader reports BodyReady, with no timeout.
        for (int i = 0; i < installFigures.Count; i++)
        {
            if (installFigures[i] != null)
            {
                while (!installFigures[i].BodyReady)
                {
                    yield return null;
                }
            }
        }
    }

    //------------------------------------------------------------------------
    //安装身体部件
    private void InstallBody(BodyFigure bodyFigure)
    {
        // CreateFigure first builds the objects with the current layer and light setting, then the
        // part is attached by category. Cloth and surface parts are bound as skinned meshes to the
        // body bones. Accessory and jewelry parts are cast to Body_Accessory and hung on named
        // bones. A type outside these categories is created but not attached here.
        if (bodyFigure != null)
        {
            bodyFigure.CreateFigure(m_eBodyLayer, m_bUseLightProb);
            if (GlobalFunc.IsClothPart(bodyFigure.BodyType))
            {
                InstallClothBody((Body_Cloth)bodyFigure);
            }
            else if (GlobalFunc.IsSurfacePart(bodyFigure.BodyType))
            {
                InstallSurfaceBody((Body_Surface)bodyFigure);
            }
            else if (GlobalFunc.IsAccessoryPart(bodyFigure.BodyType))
            {
                InstallAccessoryBody((Body_Accessory)bodyFigure);
            }
            else if (GlobalFunc.IsJewelryPart(bodyFigure.BodyType))
            {
                InstallAccessoryBody((Body_Accessory)bodyFigure);
            }
        }
    }

    //卸载身体部件
    private void UninstallBody(BodyFigure bodyFigure)
    {
        // For a surface part, each cloth slot from Cloth_Hair to Cloth_Hand is reverted to its own
        // material and then given any surface material still installed. The casts expect those
        // slots to hold Body_Cloth or null. Callers clear the slot first, so the departing surface
        // is not applied again.
        if (bodyFigure != null)
        {
            if (GlobalFunc.IsSurfacePart(bodyFigure.BodyType))
            {
                //还原下衣服的材质
                for (StaticData.EItemType eBodyType = StaticData.EItemType.Cloth_Hair; eBodyType <= StaticData.EItemType.Cloth_Hand; eBodyType++)
                {
                    Body_Cloth body = (Body_Cloth)m_szBodyFigure[(int)eBodyType];
                    RevertClothSurface(body);
                    ChangeClothSurface(body);
                }
            }

            bodyFigure.ReleaseFigure();
        }
    }

    //安装衣服
    private void InstallClothBody(Body_Cloth clothBodyFigure)
    {
        // Binds each renderer to the named body bones, then takes the shirt or sock material from
        // any surface already installed.
        if (clothBodyFigure != null)
        {
            List<SkinnedMeshRenderer> clothBodyNodes = clothBodyFigure.ClothBodyNodes;
            for (int i = 0; i < clothBodyNodes.Count; i++)
            {
                SkinnedMeshRenderer curClothNode = clothBodyNodes[i];
                string[] szBoneNames = clothBodyFigure.GetBindBoneNames(curClothNode);

                BindSkinedBodyBone(curClothNode, szBoneNames);
            }

            ChangeClothSurface(clothBodyFigure);
        }
    }

    //安装皮肤
    private void InstallSurfaceBody(Body_Surface surfaceBodyFigure)
    {
        // After binding, pushes the new material onto every installed cloth slot from Cloth_Hair
        // to Cloth_Hand. Together with InstallClothBody this covers both install orders: whichever
        // of cloth or surface arrives second applies the material.
        if (surfaceBodyFigure != null)
        {
            List<SkinnedMeshRenderer> surfaceBodyNodes = surfaceBodyFigure.SurfaceBodyNode;
            for (int i = 0; i < surfaceBodyNodes.Count; i++)
            {
                SkinnedMeshRenderer curSurfaceNode = surfaceBodyNodes[i];
                string[] szBoneNames = surfaceBodyFigure.GetBindBoneNames(curSurfaceNode);

                BindSkinedBodyBone(curSurfaceNode, szBoneNames);
            }

            for (StaticData.EItemType eBodyType = StaticData.EItemType.Cloth_Hair; eBodyType <= StaticData.EItemType.Cloth_Hand; eBodyType++)
            {
                Body_Cloth body = (Body_Cloth)m_szBodyFigure[(int)eBodyType];
                ChangeClothSurface(body);
            }
        }
    }

    //安装挂件
    private void InstallAccessoryBody(Body_Accessory accessoryFigure)
    {
        // Each node is hung on its bone. If the node has a legacy Animation component, every idle
        // clip whose name starts with the node's name is added as "Idle", set to loop on layer 1
        // with weight 1, and played. Because the match is by prefix, a node "X" matches both
        // "X_idle" and "X2_idle".
        if (accessoryFigure != null)
        {
            List<GameObject> accessoryBodyNodes = accessoryFigure.AccessoryBodyNodes;
            List<AnimationClip> accessoryClips = accessoryFigure.GetIdleClips();
            for (int i = 0; i < accessoryBodyNodes.Count; i++)
            {
                GameObject curAccessoryNode = accessoryBodyNodes[i];
                string strLinkBoneName = accessoryFigure.GetAssignBoneName(curAccessoryNode);
                Vector3 assignPosition = accessoryFigure.GetAssignBonePosition(curAccessoryNode);
                Vector3 assignRotation = accessoryFigure.GetAssignBoneRotation(curAccessoryNode);

                AssignExternBodyLocation(curAccessoryNode, strLinkBoneName, assignPosition, assignRotation);

                //加载站立动画
                if (curAccessoryNode.animation != null)
                {
                    for (int j = 0; j < accessoryClips.Count; j++)
                    {
                        if (accessoryClips[j].name.StartsWith(curAccessoryNode.name))
                        {
                            curAccessoryNode.animation.AddClip(accessoryClips[j], "Idle");
                            curAccessoryNode.animation["Idle"].wrapMode = WrapMode.Loop;
                            curAccessoryNode.animation["Idle"].layer = 1;
                            curAccessoryNode.animation["Idle"].weight = 1;
                            curAccessoryNode.animation.Play("Idle");
                        }
                    }
                }
            }
        }
    }

    //重新播放挂件的站立动画
    private void ReplayAccessoryAni(Body_Accessory accessoryFigure)
    {
        // Touches only nodes that received an "Idle" clip, disabling and re-enabling their
        // Animation component in the same call.
        if (accessoryFigure != null)
        {
            List<GameObject> accessoryBodyNodes = accessoryFigure.AccessoryBodyNodes;
            for (int i = 0; i < accessoryBodyNodes.Count; i++)
            {
                GameObject curAccessoryNode = accessoryBodyNodes[i];
                if (curAccessoryNode.animation != null && curAccessoryNode.animation.GetClip("Idle") != null)
                {
                    curAccessoryNode.animation.enabled = false;
                    curAccessoryNode.animation.enabled = true;
                }
            }
        }
    }

    //------------------------------------------------------------------------
    //更换衣服
    private void ChangeClothSurface(Body_Cloth clothBodyFigure)
    {
        // Upper-body cloth (Suit, Coat, Hand) takes the Surface_Shirt material through
        // ChangeBodySurface. Lower-body cloth (Suit, Pant, Shoes) takes the Surface_Sock material
        // through ChangeLegSurface, so a suit takes both. A missing surface, or one without a
        // material, changes nothing, and other cloth types are untouched.
        if (clothBodyFigure != null)
        {
            //上身 
            if (clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Suit ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Coat ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Hand)
            {
                Body_Surface body = (Body_Surface)m_szBodyFigure[(int)StaticData.EItemType.Surface_Shirt];
                if (body != null && body.SurfaceBodyMaterial != null)
                {
                    clothBodyFigure.ChangeBodySurface(body.SurfaceBodyMaterial);
                }
            }

            //下装
            if (clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Suit ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Pant ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Shoes)
            {
                Body_Surface body = (Body_Surface)m_szBodyFigure[(int)StaticData.EItemType.Surface_Sock];
                if (body != null && body.SurfaceBodyMaterial != null)
                {
                    clothBodyFigure.ChangeLegSurface(body.SurfaceBodyMaterial);
                }
            }
        }
    }

    //还原衣服
    private void RevertClothSurface(Body_Cloth clothBodyFigure)
    {
        // Uses the same type groups as ChangeClothSurface, so exactly the cloth types that can
        // receive a surface material are reverted.
        if (clothBodyFigure != null)
        {
            if (clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Suit ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Coat ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Hand)
            {
                clothBodyFigure.RevertBodySurface();
            }

            if (clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Suit ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Pant ||
                clothBodyFigure.BodyType == StaticData.EItemType.Cloth_Shoes)
            {
                clothBodyFigure.RevertLegSurface();
            }
        }
    }

    //------------------------------------------------------------------------
    //绑定装备骨骼到身体骨骼
    private void BindSkinedBodyBone(SkinnedMeshRenderer bodyNode, string[] szBoneNames)
    {
        // Parents the renderer under m_BodyNode with zero local position, unit local scale and
        // identity world rotation. Each bone name is resolved with Transform.Find from m_BodyNode,
        // keeping the order of szBoneNames, and results equal to m_BodyNode are left out. The
        // bones array is replaced only when at least one entry remains.
        if (bodyNode != null)
        {
            bodyNode.transform.SetParent(m_BodyNode);
            bodyNode.transform.localPosition = Vector3.zero;
            bodyNode.transform.rotation = Quaternion.Euler(Vector3.zero);
            bodyNode.transform.localScale = Vector3.one;

            if (szBoneNames != null)
            {
                List<Transform> transBindBones = new List<Transform>();
                for (int i = 0; i < szBoneNames.Length; i++)
                {
                    string strBoneName = szBoneNames[i];
                    Transform transBone = m_BodyNode.Find(strBoneName);
                    if (transBone != m_BodyNode)
                    {
                        transBindBones.Add(transBone);
                    }
                }
                if (transBindBones.Count > 0)
                {
                    bodyNode.bones = transBindBones.ToArray();
                }
            }
        }
    }

    //绑定挂件骨骼到身体骨骼
    private void AssignExternBodyLocation(GameObject bodyNode, string strBoneName, Vector3 assignPosition, Vector3 assignRotation)
    {
        // When the lookup returns m_BodyNode itself, the node is hung on RolePivot.PlayerRot
        // instead. Position and Euler rotation come from the part data, and unit local scale makes
        // the node inherit its parent's scale.
        Transform parentBone = m_BodyNode.Find(strBoneName);
        if (parentBone == m_BodyNode)
        {
            parentBone = m_OwnerPlayer.RolePivot.PlayerRot;
        }

        bodyNode.transform.SetParent(parentBone);
        bodyNode.transform.localPosition = assignPosition;
        bodyNode.transform.localRotation = Quaternion.Euler(assignRotation);
        bodyNode.transform.localScale = Vector3.one;
    }

    //绑定光效
    private void AssignExternEffectLocation(GameObject effectNode, string strBoneName, Vector3 assignPosition, Vector3 assignRotation)
    {
        // The node is inactive while it is reparented and placed, so it becomes active only at its
        // final parent and offset. It uses the same bone fallback as AssignExternBodyLocation.
        effectNode.SetActive(false);

        Transform parentBone = m_BodyNode.Find(strBoneName);
        if (parentBone == m_BodyNode)
        {
            parentBone = m_OwnerPlayer.RolePivot.PlayerRot;
        }

        effectNode.transform.SetParent(parentBone);
        effectNode.transform.localPosition = assignPosition;
        effectNode.transform.localRotation = Quaternion.Euler(assignRotation);
        effectNode.transform.localScale = Vector3.one;

        effectNode.SetActive(true);
    }

    //------------------------------------------------------------------------
    //处理换装流程
    private IEnumerator ProcessBody()
    {
        // Collects changes, waits for every new loader, then removes parts, installs parts and
        // refreshes effects. Because removal runs only after loading, old parts stay visible until
        // their replacements are ready. Removal must come before installation: for a replaced
        // slot, the removal loop nulls the slot and the install loop then fills it. In the reverse
        // order, the new figure would be read back and removed.
        List<BodyFigure> installLoaders = new List<BodyFigure>();
        List<StaticData.EItemType> uninstallParts = new List<StaticData.EItemType>();
        List<StaticData.EItemType> sameParts = new List<StaticData.EItemType>();
        CollectChange(installLoaders, uninstallParts, sameParts);

        IEnumerator itor = PrepareBody(installLoaders);
        while (itor.MoveNext())
        {
            yield return null;
        }

        for (int i = 0; i < uninstallParts.Count; i++)
        {
            StaticData.EItemType eBodyType = uninstallParts[i];
            BodyFigure bodyFigure = m_szBodyFigure[(int)eBodyType];

            // The slot is cleared before UninstallBody, so removing a surface does not re-apply
            // the departing material.
            m_szBodyFigure[(int)eBodyType] = null;
            UninstallBody(bodyFigure);

            // Effects named in the removed item's static data are removed along with it.
            UninstallEffectByFigureID(bodyFigure.FigureID);
        }

        for (int i = 0; i < installLoaders.Count; i++)
        {
            BodyFigure bodyFigure = installLoaders[i];

            // The slot index is the figure's BodyType, which CollectChange used when it loaded the
            // figure for that slot.
            m_szBodyFigure[(int)bodyFigure.BodyType] = bodyFigure;
            InstallBody(bodyFigure);

            // Each new part's effects finish installing before the next part is handled, and parts
            // are handled in ascending slot order.
            itor = InstallEffectByFigureID(bodyFigure.FigureID);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }

        // Effects of unchanged parts are removed and installed again. This restores any effect ID
        // also listed by a part removed in the loop above.
        for (int i = 0; i < sameParts.Count; i++)
        {
            StaticData.EItemType eBodyType = sameParts[i];
            BodyFigure bodyFigure = m_szBodyFigure[(int)eBodyType];
            UninstallEffectByFigureID(bodyFigure.FigureID);

            itor = InstallEffectByFigureID(bodyFigure.FigureID);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    private IEnumerator InstallEffectByFigureID(int nFigureID)
    {
        // The effect list is the item's EffectInfo split on ';', and each entry serves as both
        // effect ID and resource name. Example: "a;b" installs "a" and then "b", one after the
        // other. Missing item data or an empty EffectInfo installs nothing.
        StaticData.ItemStaticData itemInfo = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(nFigureID);
        if (itemInfo != null && !string.IsNullOrEmpty(itemInfo.EffectInfo))
        {
            string[] effectNames = itemInfo.EffectInfo.Split(';');
            for (int i = 0; effectNames != null && i < effectNames.Length; i++)
            {
                IEnumerator itor = InstallEffect(effectNames[i], effectNames[i]);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }
    }

    private void UninstallEffectByFigureID(int nFigureID)
    {
        // Splits EffectInfo the same way as InstallEffectByFigureID. UninstallEffect ignores IDs
        // that are not installed.
        StaticData.ItemStaticData itemInfo = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(nFigureID);
        if (itemInfo != null && !string.IsNullOrEmpty(itemInfo.EffectInfo))
        {
            string[] effectNames = itemInfo.EffectInfo.Split(';');
            for (int i = 0; effectNames != null && i < effectNames.Length; i++)
            {
                UninstallEffect(effectNames[i]);
            }
        }
    }
}
