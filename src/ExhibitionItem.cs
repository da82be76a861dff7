/*
 * Shows one exhibition item in the list: Init paints the background by level, loads the item
 * through the base class, fills the name and out-of-print mark and decides the activity tag.
 * Try-on and try-off clicks go to the ExhibitionHallControl given by SetParentAndControl, while
 * the parent ExhibitionView moves the highlight. Update rechecks the tag's time window every
 * frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ExhibitionItem : CommonItemBase
{
    [SerializeField]
    private Text m_ItemName;

    [SerializeField]
    private Image m_OutPrintImg;

    [SerializeField]
    private Image m_ActivityTagImg;

    [SerializeField]
    private Sprite[] m_ActivityTagSprites;

    [SerializeField]
    private GameObject m_TryOffButton;

    [SerializeField]
    private GameObject m_SelectImg;

    [SerializeField]
    private Image m_Bg;

    [SerializeField]
    private Sprite[] m_BgSprites;

    private ExhibitionHallControl m_Control;

    private ExhibitionView m_Parent;

    private int m_TargetId;

    private bool m_bShowActivityTag = false;

    private DateTime m_TagEndTime = DateTime.MinValue;
    private DateTime m_TagBeginTime = DateTime.MinValue;

    public void OnClickTryOn()
    {
        //穿上去 不再传上去
        if (!m_Control.IsOnCloth(ItemStaticData) && ItemStaticData.IsEquip())
        {
            // Only equipment not already worn is put on, but the highlight moves to this item in
            // either case.
            m_Control.OnTryOnCloth(ItemStaticData);
        }
        m_Parent.UpdateGoodsHightLightState(m_TargetId);
    }

    public void OnClickTryOff()
    {
        if (ItemStaticData.IsEquip())
        {
            m_Control.OnTryOffCloth(ItemStaticData);
        }
    }

    public void ChangeHightLightState(int targetId)
    {
        // Only the selected item shows its selection frame and try-off button.
        if (m_TargetId == targetId)
        {
            m_SelectImg.SetActive(true);
            m_TryOffButton.SetActive(true);
        }
        else
        {
            m_SelectImg.SetActive(false);
            m_TryOffButton.SetActive(false);
        }
    }

    public void OnShowGoodTips()
    {
        ShowDetailView();
    }

    public void SetParentAndControl(ExhibitionHallControl control, ExhibitionView parent)
    {
        m_Parent = parent;
        m_Control = control;
    }

    public void Init(StaticData.CostumeOrnament ctm, int targetId, EExhibitionLevel level)
    {
        // Legend uses background 0 and Epic background 1; any other level keeps the previous
        // sprite and logs an error.
        if(level == EExhibitionLevel.Legend)
        {
            m_Bg.sprite = m_BgSprites[0];
        }
        else if(level == EExhibitionLevel.Epic)
        {
            m_Bg.sprite = m_BgSprites[1];
        }
        else
        {
            Debug.LogError("EExhibitionLevel is error");
        }
        m_TargetId = targetId;
        InitItem(ctm.GoodsId, false, false);
        m_ItemName.text = ItemStaticData == null ? " " : ItemStaticData.Name;
        m_OutPrintImg.gameObject.SetActive(ctm.IsOutPrint);

        SetActivityTag(ctm.ActivityId, ctm.CurActivBegTime, ctm.CurActivEndTime);

        m_TryOffButton.gameObject.SetActive(false);
    }

    private void SetActivityTag(int type, string beginTime, string endTime)
    {
        // Only Discounts can show a tag; Seckilling and all other types hide it. DateTime.Parse
        // throws on a string it cannot read. The window includes both ends: with begin 10:00, end
        // 12:00 and server time 11:00 the tag shows, at 12:01 it does not.
        if (type == (int)EActivityGoodsType.Discounts || type == (int)EActivityGoodsType.Seckilling)
        {
            if (type == (int)EActivityGoodsType.Discounts)
            {
                m_ActivityTagImg.sprite = m_ActivityTagSprites[0];
                m_ActivityTagImg.SetNativeSize();
                m_TagBeginTime = DateTime.Parse(beginTime);
                m_TagEndTime = DateTime.Parse(endTime);

                DateTime nowTime = ServerTime.Instance.CurServerTime;
                TimeSpan tsBegin = nowTime - m_TagBeginTime;
                if(tsBegin.TotalSeconds < 0)
                {
                    m_bShowActivityTag = false;
                }
                else
                {
                    TimeSpan tsEnd = m_TagEndTime - nowTime;
                    if(tsEnd.TotalSeconds >= 0)
                    {
                        m_bShowActivityTag = true;
                    }
                    else
                    {
                        m_bShowActivityTag = false;
                    }
                }
            }
            else
            {
                m_bShowActivityTag = false;
            }
        }
        else
        {
            m_bShowActivityTag = false;
        }
        m_ActivityTagImg.gameObject.SetActive(m_bShowActivityTag);
    }

    protected override void Update()
    {
        base.Update();
        RefreshTag();
    }

    private void RefreshTag()
    {
        DateTime nowTime = ServerTime.Instance.CurServerTime;
        // Acts only when the tag was shown at Init, so a tag hidden then, e.g. because its begin
        // time had not come, stays hidden; a shown tag is hidden once server time passes the end.
        if (m_bShowActivityTag && m_TagEndTime != DateTime.MinValue && m_TagBeginTime != DateTime.MinValue)
        {
            m_ActivityTagImg.gameObject.SetActive((ServerTime.Instance.CurServerTime - m_TagBeginTime).TotalSeconds >= 0 &&
                (m_TagEndTime - nowTime).TotalSeconds >= 0);
        }
    }
}
