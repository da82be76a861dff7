/*
 * Keeps one host GameObject, made on first access, whose Awake builds every shared control as an
 * inactive child, so windows reach them through CommonUI.Instance without any scene setup. The
 * Instance getter adds the component, and Unity runs Awake inside AddComponent, so every control
 * property is set before the getter returns. The same host also maps sex, VIP level and mask sex
 * to small sprites by resource name.
 */
using Protocols;
using UnityEngine;

/// <summary>
/// The shared controls that every window attaches or calls.
/// </summary>
public class CommonUI : MonoBehaviour
{
    private static CommonUI s_Instance;

    public static CommonUI Instance
    {
        get
        {
            // Unity's overloaded null check is also true for a destroyed host, so a new host is
            // built if the old one was destroyed.
            if (s_Instance == null)
            {
                s_Instance = new GameObject("CommonUI").AddComponent<CommonUI>();
            }
            return s_Instance;
        }
    }

    public TipsBoxControl TipsBox { get; private set; }
    public BubbleTipsControl BubbleTips { get; private set; }
    public AttachedCommonUI MenuBar { get; private set; }
    public AttachedCommonUI MiniChatControl { get; private set; }
    public AttachedCommonUI HalfChatControl { get; private set; }
    public AttachedCommonUI EmotionPopupControl { get; private set; }
    public AttachedCommonUI CommonRecord { get; private set; }
    public AttachedCommonUI ItemDetailView { get; private set; }
    public AttachedCommonUI CommonGuide { get; private set; }
    public AttachPointCommonUI PersonalBoard { get; private set; }
    public OperatePanelControl OperatePanel { get; private set; }
    public PopupGroupCommonUI BeInvitedSceneView { get; private set; }
    public PopupGroupCommonUI ExpressLoveControl { get; private set; }

    private void Awake()
    {
        TipsBox = CreateControl<TipsBoxControl>("TipsBox");
        BubbleTips = CreateControl<BubbleTipsControl>("BubbleTips");
        MenuBar = CreateControl<AttachedCommonUI>("MenuBar");
        MiniChatControl = CreateControl<AttachedCommonUI>("MiniChatControl");
        HalfChatControl = CreateControl<AttachedCommonUI>("HalfChatControl");
        EmotionPopupControl = CreateControl<AttachedCommonUI>("EmotionPopupControl");
        CommonRecord = CreateControl<AttachedCommonUI>("CommonRecord");
        // Created as the ItemDetailView subclass but stored under its AttachedCommonUI property
        // type.
        ItemDetailView = CreateControl<ItemDetailView>("ItemDetailView");
        CommonGuide = CreateControl<AttachedCommonUI>("CommonGuide");
        PersonalBoard = CreateControl<AttachPointCommonUI>("PersonalBoard");
        OperatePanel = CreateControl<OperatePanelControl>("OperatePanel");
        BeInvitedSceneView = CreateControl<PopupGroupCommonUI>("BeInvitedSceneView");
        ExpressLoveControl = CreateControl<PopupGroupCommonUI>("ExpressLoveControl");
    }

    /// <summary>
    /// Sprites are loaded from "CommonUI/&lt;name&gt;" (blank placeholders unless registered).
    /// </summary>
    public Sprite GetSexSmallSprite(ESex sex)
    {
        // The enum is joined by its member name, or by its number when the value has no name.
        return Resources.Load<Sprite>("CommonUI/SexSmall_" + sex);
    }

    public Sprite GetVipSmallSprite(bool isVip, int vipLevel)
    {
        // A non-VIP player always maps to VipSmall_0 whatever vipLevel holds; for example, isVip
        // false with level 5 loads CommonUI/VipSmall_0.
        return Resources.Load<Sprite>("CommonUI/VipSmall_" + (isVip ? vipLevel : 0));
    }

    public Sprite GetMaskSexSprite(EMaskSex maskSex)
    {
        return Resources.Load<Sprite>("CommonUI/MaskSex_" + maskSex);
    }

    private T CreateControl<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform);
        T control = go.AddComponent<T>();
        // Each control starts hidden and is shown only when a caller activates it.
        go.SetActive(false);
        return control;
    }
}
