/*
 * Runs the exhibition hall window, where a male and a female preview player are dressed and
 * rendered through a UI camera into m_ModelView. PrepareToShow resets the controls and starts
 * CreateRole, which builds both players' logic data but gives only the current sex a body;
 * m_HasInit turns true once that body is ready. Changes of level, suit, mode or sex lead into
 * PrepareCreateBody. It hides the view, dresses the current player with the chosen boutique suit
 * or with default or main-player clothing, rebuilds the body and sets m_HasFinished again. Click
 * handlers refuse input with a tip while m_HasFinished is false, and AlreadyHide stops the
 * coroutines and repeating invokes before the players are destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public class ExhibitionHallControl : UIWindow
{
    [SerializeField]
    private List<Toggle> m_TopToggles;

    [SerializeField]
    private List<Toggle> m_RightToggles;

    [SerializeField]
    private BoutiqueView m_BoutiqueView;

    [SerializeField]
    private ExhibitionView m_ExhibitionView;

    [SerializeField]
    private Transform m_TopLeftShowModel;

    [SerializeField]
    private Transform m_BottomRightShowModel;

    [SerializeField]
    private FittingZoom m_FittingZoom;

    [SerializeField]
    private RawImage m_ModelView;

    [SerializeField]
    private Button m_GirlButton;

    [SerializeField]
    private Button m_BoyButton;

    [SerializeField]
    private Button m_BoutiqueBtn;

    [SerializeField]
    private Image m_BoutiqueImg;

    [SerializeField]
    private Sprite[] m_BoutiqueSprites;

    /// <summary>
    /// Boutique ids for the current sex and level, refilled by SetBoutiqueIndex; m_BoutiqueIndex
    /// points into it, or is -1 when the data returns no list.
    /// </summary>
    private List<int> m_BoutiqueIdList = new List<int>();

    //服饰衣橱 男女天颂
    private ESex m_Sex;

    //传奇 史诗
    private EExhibitionLevel m_ExhibitionLevel;

    //首饰 衣服
    private EExhibitonGroupType m_GroupType;

    private GamePlayer m_BoyPlayer;

    private GamePlayer m_GirlPlayer;

    /// <summary>
    /// True only after CreateRole has given the current player a body; the level setter and the
    /// suit buttons skip the body rebuild while it is false, since the players may not exist yet.
    /// </summary>
    private bool m_HasInit;

    /// <summary>
    /// Cleared at the start of PrepareCreateBody and set again at its end, so it is false while a
    /// body is being built and clicks on suit, sex and mode are refused with a tip. It starts
    /// false, so such clicks are refused until the first build ends.
    /// </summary>
    private bool m_HasFinished = false;

    /// <summary>
    /// Handles of coroutines started on GameMain.maingame rather than on this window, so they keep
    /// running after the window hides; AlreadyHide stops each of them through these handles.
    /// </summary>
    private Coroutine m_TryOnAnimationCoroutin = null;

    private Coroutine m_StandCoroutine = null;

    private Coroutine m_ExhibitionCoroutin = null;

    private Coroutine m_CreateRoleCoroutine = null;

    private bool m_BoutiqueState = false;

    /// <summary>
    /// Position in m_BoutiqueIdList of the shown suit; -1 or any value outside the list makes
    /// GetGroup return null and skips the exhibition animation.
    /// </summary>
    private int m_BoutiqueIndex = -1;

    private EExhibitionLevel ExhibitionLevel
    {
        get { return m_ExhibitionLevel; }
        // The new level is stored and Refresh runs even when the rebuild is refused because a
        // previous one is still running. The suit is re-rolled and the body rebuilt only in
        // boutique mode, after initialisation, for a level other than None.
        set
        {
            m_ExhibitionLevel = value;
            if (m_HasInit && (m_BoutiqueState) && m_ExhibitionLevel != EExhibitionLevel.None)
            {
                if(m_HasFinished)
                {
                    SetBoutiqueIndex();
                    StartCoroutine(PrepareCreateBody(false));
                }
                else
                {
                    CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Error_ActionTooFast"));
                }
            }
            Refresh();
        }
    }

    private EExhibitonGroupType GroupType
    {
        get { return m_GroupType; }
        set
        {
            m_GroupType = value;
            Refresh();
        }
    }

    private bool BoutiqueState
    {
        get { return m_BoutiqueState; }
        // Sprite 0 marks boutique mode on and sprite 1 off; the body is rebuilt on each change
        // because the two modes dress the player differently, suit versus default or main-player
        // clothing.
        set
        {
            m_BoutiqueState = value;
            if (m_BoutiqueState)
            {
                m_BoutiqueImg.sprite = m_BoutiqueSprites[0];
            }
            else
            {
                m_BoutiqueImg.sprite = m_BoutiqueSprites[1];
            }
            StartCoroutine(PrepareCreateBody(false));
            Refresh();
        }
    }

    public void OnClickBoutiquBtn()
    {
        // Guarded by m_HasFinished so a mode change cannot start a second PrepareCreateBody while
        // one is still running.
        if (m_HasFinished)
        {
            BoutiqueState = !BoutiqueState;
        }
        else
        {
            CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Error_ActionTooFast"));
        }
    }

    public void OnClickCloseBtn()
    {
        // In the world scene the window is hidden and the scene camera reset; elsewhere the
        // current scene's window is shown instead.
        if (GlobalDefine.s_CurPlayerLocation == EPlayerLocation.WORLD)
        {
			UIManager.HideUI(EWndID.UI_Exhibition);
            var scene = MSceneBehaviour.Current.GetComponent<WorldScene>();
            if (scene != null)
            {
                scene.ResetCamera(EWndID.UI_World, true);
            }
        }
        else
        {
            UIManager.ShowUISync(GlobalFunc.GetCurSceneWndID(), null, EWndID.UI_MomoMall);
        }
    }

    public void OnClickTopToggle(Toggle toggle)
    {
        // Only the toggle turning on is handled, so the one switching off in the same group is
        // ignored. Index 0 means Legend and 1 Epic; assigning the level already set is skipped,
        // which avoids re-rolling the suit and rebuilding the body.
        if (toggle.isOn)
        {
            int index = m_TopToggles.IndexOf(toggle);
            if (index == 0 && ExhibitionLevel != EExhibitionLevel.Legend)
            {
                ExhibitionLevel = EExhibitionLevel.Legend;
            }
            else if (index == 1 && ExhibitionLevel != EExhibitionLevel.Epic)
            {
                ExhibitionLevel = EExhibitionLevel.Epic;
            }
        }
    }

    public void OnClickRightToggle(Toggle toggle)
    {
        // Index 0 selects clothes and 1 ornaments; only Refresh depends on the group type, so no
        // body rebuild happens here.
        if (toggle.isOn)
        {
            int index = m_RightToggles.IndexOf(toggle);
            if (index == 0 && GroupType != EExhibitonGroupType.Cloth)
            {
                GroupType = EExhibitonGroupType.Cloth;
            }
            else if (index == 1 && GroupType != EExhibitonGroupType.Ornaments)
            {
                GroupType = EExhibitonGroupType.Ornaments;
            }
        }
    }

    public void OnReturnSaveEquiped()
    {
        GamePlayer player = GetCurPlayer();
        if (player != null)
        {
            // Empties every slot from None up to, but not including, Max, then puts back the
            // default equipment for the player's sex, and finally rebuilds the clothed body on
            // GameMain.maingame.
            StaticData.EItemType clothType = StaticData.EItemType.None;
            while (clothType < StaticData.EItemType.Max)
            {
                player.RoleFitting.ChangeCloth(clothType, null);
                clothType++;
            }

            Dictionary<StaticData.EItemType, int> defaultEquips = ItemBagLogic.Instance.GetAllDefaultClothEquips(player.PlayerAttr.AttrData.Sex);
            foreach (KeyValuePair<StaticData.EItemType, int> curEquip in defaultEquips)
            {
                StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(curEquip.Value);
                player.RoleFitting.ChangeCloth(curEquip.Key, item);
            }

            GameMain.maingame.StartCoroutine(player.RoleFitting.InitClothBody());
        }
    }

    public bool IsOnCloth(StaticData.ItemStaticData clothRes)
    {
        bool bRet = false;
        // Reads from the player of the current sex with no null check, so it requires CreateRole
        // to have created the players.
        GamePlayer player = GetCurPlayer();
        bRet = player.RoleFitting.IsOnCloth(clothRes);
        return bRet;
    }

    public void OnTryOnCloth(StaticData.ItemStaticData itemStaticData)
    {
        // Chooses a try-on animation id from the item type, e.g. Cloth_Hair plays 1, Cloth_Pant
        // plays 3 and Pet plays 4; types not listed play no animation but are still put on below.
        // The animation starts before the clothing coroutine.
        switch (itemStaticData.Type)
        {
            case (int)StaticData.EItemType.Cloth_Hair:
            case (int)StaticData.EItemType.Cloth_Head:
            case (int)StaticData.EItemType.Accessory_Hat:
            case (int)StaticData.EItemType.Accessory_Face:
                PlayTryOnAnimation(1);
                break;
            case (int)StaticData.EItemType.Cloth_Coat:
            case (int)StaticData.EItemType.Cloth_Suit:
            case (int)StaticData.EItemType.Accessory_LeftCane:
            case (int)StaticData.EItemType.Accessory_RightCane:
            case (int)StaticData.EItemType.Accessory_Wrist:
            case (int)StaticData.EItemType.Cloth_Hand:
            case (int)StaticData.EItemType.Accessory_Arm:
                PlayTryOnAnimation(2);
                break;
            case (int)StaticData.EItemType.Cloth_Pant:
            case (int)StaticData.EItemType.Cloth_Shoes:
            case (int)StaticData.EItemType.Surface_Shirt:
            case (int)StaticData.EItemType.Surface_Sock:
            case (int)StaticData.EItemType.Accessory_Hip:
            case (int)StaticData.EItemType.Accessory_Leg:
                PlayTryOnAnimation(3);
                break;
            case (int)StaticData.EItemType.Accessory_Wing:
            case (int)StaticData.EItemType.Accessory_Shoulder:
            case (int)StaticData.EItemType.Pet:
                PlayTryOnAnimation(4);
                break;
            default:
                break;
        }

        // Started on this component, so it is tied to this window rather than to GameMain.maingame
        // like the animation coroutines.
        StartCoroutine(TryOnCloth(itemStaticData));
    }

    public void OnTryOffCloth(StaticData.ItemStaticData itemStaticData)
    {
        StartCoroutine(TryOffCloth(itemStaticData));
    }

    //对这一套装备 临时换上
    public void TryOnClothGroup(List<int> list)
    {
        GamePlayer player = GetCurPlayer();
        if (player != null)
        {
            // Same reset as OnReturnSaveEquiped: clear all slots and restore the sex's defaults,
            // then lay the given ids on top with TryOnClothLogic. Ids with no item data are
            // skipped. Only the clothing data changes; the caller rebuilds the body.
            StaticData.EItemType clothType = StaticData.EItemType.None;
            while (clothType < StaticData.EItemType.Max)
            {
                player.RoleFitting.ChangeCloth(clothType, null);
                clothType++;
            }

            Dictionary<StaticData.EItemType, int> defaultEquips = ItemBagLogic.Instance.GetAllDefaultClothEquips(player.PlayerAttr.AttrData.Sex);
            foreach (KeyValuePair<StaticData.EItemType, int> curEquip in defaultEquips)
            {
                StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(curEquip.Value);
                player.RoleFitting.ChangeCloth(curEquip.Key, item);
            }
            for (int i = 0; i < list.Count; i++)
            {
                StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(list[i]);
                if(item != null)
                {
                    player.RoleFitting.TryOnClothLogic(item);
                }
            }
        }
    }

    private IEnumerator TryOnCloth(StaticData.ItemStaticData itemStaticData)
    {
        // Steps the fitting iterator once per frame whatever each step yields, so the change
        // spreads over as many frames as the iterator has steps.
        var itor = GetCurPlayer().RoleFitting.TryOnCloth(itemStaticData);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    private IEnumerator TryOffCloth(StaticData.ItemStaticData itemStaticData)
    {
        var itor = GetCurPlayer().RoleFitting.TryOffCloth(itemStaticData);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    private GamePlayer GetCurPlayer()
    {
        // Any sex other than Male selects the girl player.
        return m_Sex == ESex.Male ? m_BoyPlayer : m_GirlPlayer;
    }

    protected override void PrepareToShow(object uiData)
    {
        // Cleared first so handlers that rebuild the body wait until CreateRole has created the
        // new players.
        m_HasInit = false;
        ExhibitionData.Instance.Load();

        //初始化道具检查
        CommonUI.Instance.ItemDetailView.AttachTo(UICanvas.transform);

        //服饰衣橱
        //男女天颂
        m_Sex = GamePlayer.MainPlayer.PlayerAttr.AttrData.Sex;

        //默认值
        InitAllUIControlState();
        // Must follow setting m_Sex, since the suit list is chosen by sex and level. CreateRole
        // then runs on GameMain.maingame and its handle is kept so AlreadyHide can stop it if the
        // window closes mid-build.
        SetBoutiqueIndex();
        //创建男女人物逻辑数据
        m_CreateRoleCoroutine = GameMain.maingame.StartCoroutine(CreateRole());
        Refresh();
    }

    protected override void AlreadyHide()
    {
        // Stops a CreateRole that may still be building before both players are destroyed.
        GameMain.maingame.StopCoroutine(m_CreateRoleCoroutine);
        GamePlayer.DestoryPlayer(m_BoyPlayer);
        GamePlayer.DestoryPlayer(m_GirlPlayer);
        m_ModelView.texture = null;
        m_BoutiqueView.HideView();
        m_ExhibitionView.HideView();

        // Stops the repeating stand animation and the running animations so they cannot run on
        // the players that were just destroyed.
        CancelInvoke();
        if (m_TryOnAnimationCoroutin != null)
        {
            GameMain.maingame.StopCoroutine(m_TryOnAnimationCoroutin);
        }
        if (m_ExhibitionCoroutin != null)
        {
            GameMain.maingame.StopCoroutine(m_ExhibitionCoroutin);
        }
        if (m_StandCoroutine != null)
        {
            GameMain.maingame.StopCoroutine(m_StandCoroutine);
        }
        //释放动画
        AnimationLoader.ReleaseMoMoMallAni();
        AnimationLoader.ReleaseExhibitionAni();
        //释放道具详情
        CommonUI.Instance.ItemDetailView.Free();
    }

    //创建逻辑数据
    private GamePlayer CreatePlayerLogicData(ESex sex)
    {
        // Creates a player carrying only the given sex and applies each default item for that sex
        // through TryOnClothLogic; no body is built here, that happens later in PrepareCreateBody.
        GamePlayer player = null;
        PlayerAttrData attr = new PlayerAttrData();
        attr.Sex = sex;
        player = GamePlayer.CreatePlayer(attr, false);
        Dictionary<StaticData.EItemType, int> defaultEquips = ItemBagLogic.Instance.GetAllDefaultClothEquips(sex);
        foreach (KeyValuePair<StaticData.EItemType, int> curEquip in defaultEquips)
        {
            StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(curEquip.Value);
            player.RoleFitting.TryOnClothLogic(item);
        }
        return player;
    }

    public void OnClickNextSuitBtn()
    {
        if (m_HasFinished)
        {
            // Wraps around: with three suits, index 2 goes to 0. With an empty list the index
            // becomes 0, which GetGroup treats as out of range. The body is rebuilt only after
            // initialisation, but Refresh always runs.
            m_BoutiqueIndex++;
            if (m_BoutiqueIndex >= m_BoutiqueIdList.Count)
            {
                m_BoutiqueIndex = 0;
            }
            if (m_HasInit)
            {
                StartCoroutine(PrepareCreateBody(false));
            }
            Refresh();
        }
        else
        {
            CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Error_ActionTooFast"));
        }
    }

    public void OnClickPreSuitBtn()
    {
        if (m_HasFinished)
        {
            // Wraps the other way: with three suits, index 0 goes to 2; with an empty list it
            // becomes -1.
            m_BoutiqueIndex--;
            if (m_BoutiqueIndex < 0)
            {
                m_BoutiqueIndex = m_BoutiqueIdList.Count - 1;
            }
            if (m_HasInit)
            {
                StartCoroutine(PrepareCreateBody(false));
            }
            Refresh();
        }
        else
        {
            CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Error_ActionTooFast"));
        }
    }

    public void OnClickGirlButton()
    {
        if (m_HasFinished)
        {
            // Stops the repeating stand animation of the player being switched away from.
            CancelInvoke();
            //切换
            m_BoyButton.gameObject.SetActive(true);
            m_GirlButton.gameObject.SetActive(false);

            //设置性别
            m_Sex = ESex.Female;
            //余下的根据更改后性别的状态

            SetBoutiqueIndex();
            // The sex is switched before SetBoutiqueIndex and the calls below, because each reads
            // m_Sex: the suit is rolled from the female list and GetCurPlayer returns the girl.
            m_ModelView.gameObject.SetActive(false);

            CreateUICamera(m_GirlPlayer);
            // A full body is created only the first time this player is shown; afterwards its
            // clothes are reapplied to the existing body.
            StartCoroutine(PrepareCreateBody(!m_GirlPlayer.BodyReady));

            m_GirlPlayer.RoleBody.ChangeBodyLayer(EGameLayer.Player_UIBody);
            m_FittingZoom.TargetPlayer = m_GirlPlayer;
            Refresh();
            //销毁另外一个角色
            m_BoyPlayer.RoleAni.Stop();
            // The boy is kept but stops animating, loses its UI camera and leaves the UI body
            // layer, so only the girl appears in m_ModelView.
            m_BoyPlayer.DestroyUICamera();
            m_BoyPlayer.RoleBody.ChangeBodyLayer(EGameLayer.Player_SceneBody);
        }
        else
        {
            CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Error_ActionTooFast"));
        }
    }

    public void OnClickBoyButton()
    {
        if (m_HasFinished)
        {
            // Mirrors OnClickGirlButton with the roles of the two players swapped.
            CancelInvoke();
            m_BoyButton.gameObject.SetActive(false);
            m_GirlButton.gameObject.SetActive(true);

            //设置性别
            m_Sex = ESex.Male;
            //余下的根据更改后性别的状态

            SetBoutiqueIndex();
            m_ModelView.gameObject.SetActive(false);

            CreateUICamera(m_BoyPlayer);
            StartCoroutine(PrepareCreateBody(!m_BoyPlayer.BodyReady));

            m_BoyPlayer.RoleBody.ChangeBodyLayer(EGameLayer.Player_UIBody);
            m_FittingZoom.TargetPlayer = m_BoyPlayer;
            Refresh();
            //销毁另外一个角色
            m_GirlPlayer.RoleAni.Stop();
            m_GirlPlayer.DestroyUICamera();
            m_GirlPlayer.RoleBody.ChangeBodyLayer(EGameLayer.Player_SceneBody);
        }
        else
        {
            CommonUI.Instance.BubbleTips.Push(SystemTips.GetTipsContent("Error_ActionTooFast"));
        }
    }

    //根据当前靑思奇化的需求
    private IEnumerator CreateRole()
    {
        // Both players' logic data are created, but only the current sex gets a body and UI camera
        // here; the other sex's body is created on its first switch, when BodyReady is false.
        m_ModelView.gameObject.SetActive(false);
        IEnumerator itor = null;

        //先创建一个人物逻辑数据
        m_GirlPlayer = CreatePlayerLogicData(ESex.Female);
        m_BoyPlayer = CreatePlayerLogicData(ESex.Male);

        //创建UI人物
        m_ModelView.gameObject.SetActive(false);

        //并且拍摄UICamera
        CreateUICamera(GetCurPlayer());
        // Stepped inline rather than started as a separate coroutine, so the zoom target and
        // m_HasInit are set only after the body exists.
        itor = PrepareCreateBody(true);
        while (itor.MoveNext())
        {
            yield return null;
        }

        m_FittingZoom.TargetPlayer = GetCurPlayer();
        m_HasInit = true;
    }

    private void CreateUICamera(GamePlayer player)
    {
        //根据参考坐标计算
        Vector2 size = m_ModelView.transform.GetComponent<RectTransform>().rect.size;
        // The capture region spans the two reference transforms and the render size is the
        // RawImage's rect size; the camera's target texture is what m_ModelView displays.
        var cam = player.CreateUICamera(m_TopLeftShowModel.position, m_BottomRightShowModel.position, size);
        m_FittingZoom.TargetPlayer = player;
        m_ModelView.texture = cam.targetTexture;
    }

    //随机显示一套衣服
    private void SetBoutiqueIndex()
    {
        m_BoutiqueIdList.Clear();
        // Enables the previous and next suit buttons only with at least two suits. Integer
        // Random.Range excludes the upper bound, so three suits give 0, 1 or 2; an empty list
        // gives 0, still out of range for GetGroup.
        List<int> idList = ExhibitionData.Instance.GetBoutiqueIdList(m_Sex, m_ExhibitionLevel);
        m_BoutiqueView.SetSuitBtnState(idList != null && idList.Count > 1);
        if (idList != null)
        {
            m_BoutiqueIdList.AddRange(idList);
            m_BoutiqueIndex = UnityEngine.Random.Range(0, m_BoutiqueIdList.Count);
        }
        else
        {
            m_BoutiqueIndex = -1;
        }
    }

    private BoutiqueGroup GetGroup()
    {
        // Builds a fresh group on each call from the suit, rare-part and colour-ornament strings
        // of the boutique entry.
        if(m_BoutiqueIndex < 0 || m_BoutiqueIndex >= m_BoutiqueIdList.Count)
        {
            return null ;
        }
        StaticData.Boutique boutique = ExhibitionData.Instance.GetBoutiqueById(m_BoutiqueIdList[m_BoutiqueIndex]);
        BoutiqueGroup group = new BoutiqueGroup();
        group.SuitList = ExhibitionData.Instance.ParseEquipString(boutique.DreamSuit);
        group.RarePartList = ExhibitionData.Instance.ParseEquipString(boutique.RarePart);
        group.ColorOrmtList = ExhibitionData.Instance.ParseEquipString(boutique.ColorOrmt);
        return group;
    }

    #region UI表现控制
    private void Refresh()
    {
        // Nothing is shown while either the group type or the level is still None. Afterwards
        // exactly one of the two views is visible, picked by the boutique mode.
        if (m_GroupType == EExhibitonGroupType.None || m_ExhibitionLevel == EExhibitionLevel.None)
        {
            return;
        }
        if (m_BoutiqueState)
        {
            BoutiqueGroup group = GetGroup();
            m_BoutiqueView.ShowView(group, m_ExhibitionLevel);
            m_ExhibitionView.HideView();
        }
        else
        {
            m_BoutiqueView.HideView();
            m_ExhibitionView.ShowView(m_Sex, m_ExhibitionLevel, m_GroupType);
        }
    }

    private void InitAllUIControlState()
    {
        m_TopToggles[0].isOn = true;
        m_TopToggles[1].isOn = false;
        m_RightToggles[0].isOn = true;
        m_RightToggles[1].isOn = false;
        // Writes the field, not the BoutiqueState property, so no body rebuild starts before
        // CreateRole has made the players. Only the button for the sex not being shown is active.
        m_BoutiqueState = true;
        m_BoutiqueImg.sprite = m_BoutiqueSprites[0];
        m_BoyButton.gameObject.SetActive(m_Sex == ESex.Female);
        m_GirlButton.gameObject.SetActive(m_Sex == ESex.Male);
    }
    #endregion

    private IEnumerator PrepareCreateBody(bool isCreate)
    {
        // m_HasFinished stays false until the last step, so the click handlers refuse input while
        // this runs.
        m_ModelView.gameObject.SetActive(false);

        m_HasFinished = false;

        // Boutique mode: reset the player to defaults, put on the suit, rare parts and colour
        // ornaments of the chosen entry, and start its exhibition animation, which also cancels
        // any repeating stand animation.
        if (m_BoutiqueState)
        {
            BoutiqueGroup group = GetGroup();
            List<int> totalList = new List<int>();
            if(group != null)
            {
                totalList.AddRange(group.SuitList);
                totalList.AddRange(group.RarePartList);
                totalList.AddRange(group.ColorOrmtList);
                TryOnClothGroup(totalList);
            }
            PlayExhibitionAnimation();
        }
        else
        {
            PlayerAttrData attrData = GamePlayer.MainPlayer.PlayerAttr.AttrData;
            //如果与主角性别一致
            if(m_Sex == attrData.Sex)
            {
                // Same sex as the main player: the preview takes the main player's attribute data
                // and clothing info. Otherwise it gets fresh data holding only the sex, all slots
                // cleared and that sex's defaults.
                GetCurPlayer().PlayerAttr.AttrData = attrData;
                GetCurPlayer().RoleFitting.InitClothInfo();
            }
            else
            {
                PlayerAttrData newData = new PlayerAttrData();
                newData.Sex = m_Sex;
                GetCurPlayer().PlayerAttr.AttrData = newData;
                StaticData.EItemType partType = StaticData.EItemType.None;
                while (partType < StaticData.EItemType.Max)
                {
                    GetCurPlayer().RoleFitting.ChangeCloth(partType, null);
                    partType++;
                }

                Dictionary<StaticData.EItemType,int> defaultEquips = ItemBagLogic.Instance.GetAllDefaultClothEquips(m_Sex);
                foreach (KeyValuePair<StaticData.EItemType, int> curEquip in defaultEquips)
                {
                    StaticData.ItemStaticData item = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>(curEquip.Value);
                    GetCurPlayer().RoleFitting.ChangeCloth(curEquip.Key, item);
                }
            }
            // Restarts the stand animation now and every 20 seconds; PlayStandAnimation is invoked
            // by name, so renaming it breaks this call.
            CancelInvoke();
            InvokeRepeating("PlayStandAnimation", 0, 20);
        }
        // isCreate builds a new body on the UI layer; otherwise the existing body is re-dressed
        // from the fitting data set above.
        if (isCreate)
        {
            IEnumerator itor = GetCurPlayer().CreateBody(EGameLayer.Player_UIBody);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        else
        {
            IEnumerator itor = GetCurPlayer().RoleFitting.InitClothBody();
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        // Only now is the preview visible and input accepted again.
        m_ModelView.gameObject.SetActive(true);
        m_HasFinished = true;
    }

    #region 表现

    private void PlayTryOnAnimation(int id)
    {
        // Pauses the stand loop so it cannot interrupt the try-on, replaces any try-on animation
        // still playing, then resumes standing after 10 seconds and every 20 seconds after that.
        CancelInvoke();
        if (m_TryOnAnimationCoroutin != null)
        {
            GameMain.maingame.StopCoroutine(m_TryOnAnimationCoroutin);
        }
        m_TryOnAnimationCoroutin = GameMain.maingame.StartCoroutine(GetCurPlayer().RoleAni.PlayTryOnAnimation(id));
        InvokeRepeating("PlayStandAnimation", 10, 20);
    }

    private void PlayExhibitionAnimation()
    {
        CancelInvoke();
        // Returns without an animation when no suit is selected or when the entry's animation id
        // is outside 1 to 4; the stand loop has already been cancelled in either case.
        if (m_BoutiqueIndex < 0 || m_BoutiqueIndex >= m_BoutiqueIdList.Count)
        {
            return;
        }
        StaticData.Boutique curBoutique = ExhibitionData.Instance.GetBoutiqueById(m_BoutiqueIdList[m_BoutiqueIndex]);
        int id = curBoutique.AnimationId;
        if (id < 1 || id > 4)
        {
            Debug.LogError("animation id is error" + id);
            return;
        }
        if (m_ExhibitionCoroutin != null)
        {
            GameMain.maingame.StopCoroutine(m_ExhibitionCoroutin);
        }
        m_ExhibitionCoroutin = GameMain.maingame.StartCoroutine(GetCurPlayer().RoleAni.PlayExhibitionAnimation(id));
    }

    //眨眼
    private void PlayStandAnimation()
    {
        // Called by InvokeRepeating; a stand action still running is stopped before a new one
        // starts on the current player.
        if (m_StandCoroutine != null)
        {
            GameMain.maingame.StopCoroutine(m_StandCoroutine);
        }
        m_StandCoroutine = GameMain.maingame.StartCoroutine(GetCurPlayer().RoleAni.PlayStandAction());
    }

    #endregion
}
