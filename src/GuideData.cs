/*
 * Keeps the state of the quest-driven tutorial. A single, lazily created instance holds one guide
 * process per tutorial quest, keyed by quest template id, plus one callback per guide step. Quest
 * updates arrive through AddGuideProc, which creates or refreshes the process and, for a completed
 * quest, replays the completion step. Trigger and ResetNextStep hand a step to the first stored
 * process whose IsValid accepts it. That process decides whether to fire; if it does, DoResponse
 * records the step in CurrentStep and runs the registered callback. GetGuideBodysByStep builds the
 * display data for a step, and ClearData drops all state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protocols;
using DataTable;

/// <summary>
/// 新手引导流程数据管理
/// </summary>
public class GuideData
{
    /// <summary>
    /// Backing field for the single instance. It is created on the first read of Instance and never
    /// reassigned afterwards, so ClearData is the only way shown here to reset its contents.
    /// </summary>
    private static GuideData s_GuideData;
    public static GuideData Instance
    {
        get
        {
            if (s_GuideData == null)
            {
                s_GuideData = new GuideData();
            }
            return s_GuideData;
        }
    }

    /// <summary>
    /// Holds the last step that a process fired, written by NextStep from DoResponse, or None after
    /// ClearData. It is separate from each process's own NextStep gate, which decides whether a
    /// gated step may fire at all.
    /// </summary>
    private EGuideStep m_CurrentStep; public EGuideStep CurrentStep { get { return m_CurrentStep; } set { m_CurrentStep = value; } }
    /// <summary>
    /// 记录处理任务引导的对象 key:QuestInfo.TemplateId 
    /// 每个任务对应一个GuideProc对象,SK值为QuestInfo.Sk
    /// </summary>
    private Dictionary<int, GuideProcBase> m_GuideProcs = new Dictionary<int, GuideProcBase>();

    public delegate void GuideDelegate();
    /// <summary>
    /// Holds one callback per step. RegisterResponse overwrites any earlier entry, and DoResponse
    /// skips a step that has no entry, so an unregistered step fires nothing.
    /// </summary>
    private Dictionary<EGuideStep, GuideDelegate> m_Responses = new Dictionary<EGuideStep, GuideDelegate>(); 
    /// <summary>
    /// [key:GuideStep][Value:GuideDelegate]
    /// </summary>
    public Dictionary<EGuideStep, GuideDelegate> Responses { get { return m_Responses; } }

    /// <summary>
    /// 添加GuideProc并处理相关操作
    /// </summary>
    /// <param name="info"></param>
    public void AddGuideProc(QuestInfoBody info)
    {
        // Only template ids declared in EGuideQuestId take part. Any other quest update is ignored
        // entirely, including the completion replay below.
        if (Enum.IsDefined(typeof(EGuideQuestId), info.TemplateId)) //存在则处理
        {
            //更新
            if (m_GuideProcs.ContainsKey(info.TemplateId))
            {
                // An already known quest keeps its process and that process's NextStep gate. Only
                // the quest data is replaced, and with it the status that QuestIsCompleted reads.
                m_GuideProcs[info.TemplateId].QuestInfo = info;
            }
            else
            {
                //添加
                GuideProcBase proc = CreateGuideProc(info);
                // CreateGuideProc returns null for a declared id that has no case in its switch,
                // and such a quest is then never stored.
                if (proc != null)
                {
                    m_GuideProcs.Add(info.TemplateId, proc);
                }
            }

            //需要触发的操作
            if (info.Status == (byte)AcceptedQuestStatus.Completed //重新触发
                && info.TemplateId != (int)EGuideQuestId.HornChat//播报任务和聊天频道引导冲突
                && info.TemplateId != (int)EGuideQuestId.ShoppingMall)//播报任务和商城引导冲突
            {
                // Completed is the same value QuestIsCompleted tests. Resetting first makes the
                // CompleteTaskMenu step equal to NextStep, so the following Trigger passes the
                // NextStep gate in every proc.
                ResetNextStep(EGuideStep.Quest_CompleteTaskMenu);
                // ResetNextStep and Trigger walk the same dictionary and stop at the first process
                // that accepts the step. With no change in between, both calls reach the same
                // process. The replay happens on every update whose status is Completed, including
                // the one that first creates the process.
                Trigger(EGuideStep.Quest_CompleteTaskMenu);
            }
        }
    }

    /// <summary>
    /// Removing a quest also frees the shared CommonGuide, but only when the template id was
    /// stored; an unknown id changes nothing.
    /// </summary>
    public void RemoveGuideProc(int templateId)
    {
        if (m_GuideProcs.ContainsKey(templateId))
        {
            m_GuideProcs.Remove(templateId);
            //移除其他数据
            CommonUI.Instance.CommonGuide.Free();
        }
    }

    public void ResetNextStep(EGuideStep step)
    {
        foreach (KeyValuePair<int, GuideProcBase> pair in m_GuideProcs)
        {
        	// IsValid is each process's own step range, so the loop picks the first process whose
        	// range covers the step. With several tutorial quests stored, a shared Quest_* step
        	// goes to whichever process is enumerated first.
        	if (pair.Value.IsValid(step))
	        {
                pair.Value.ResetNextStep(step);
                // The break limits the reset to one process; other processes that also accept the
                // step keep their gate.
                break;
	        }
        }
    }

    public void Trigger(EGuideStep step)
    {
        // Delivers the step to at most one process, using the same first-match rule as
        // ResetNextStep. If no process accepts the step, the call does nothing.
        foreach (KeyValuePair<int, GuideProcBase> pair in m_GuideProcs)
        {
            if (pair.Value.IsValid(step))
            {
                // Whether anything visible happens is up to that process's Trigger, which may
                // decline because of its NextStep gate or because the quest is completed.
                pair.Value.Trigger(step);
                break;
            }
        }
    }

    /// <summary>
    /// Replaces rather than chains: registering a second delegate for the same step drops the
    /// first. A null delegate is stored as given, and invoking it in DoResponse would throw a
    /// NullReferenceException.
    /// </summary>
    public void RegisterResponse(EGuideStep step, GuideDelegate dele)
    {
        if (m_Responses.ContainsKey(step))
        {
            m_Responses[step] = dele;
        }
        else
        {
            m_Responses.Add(step, dele);
        }

    }

    /// <summary>
    /// 获取当前的引导任务ID
    /// </summary>
    /// <returns>0：没值</returns>
    public int GetCurGuideTemplateId()
    {
        // Uses the same first-enumerated rule as GetCurGuideProc, so with several tutorial quests
        // stored it reports only one of them. A result of 0 means no process is stored.
        GuideProcBase curGuideProc = GetCurGuideProc();
        if (curGuideProc != null)
        {
            return curGuideProc.QuestInfo.TemplateId;
        }
        return 0;
    }

    /// <summary>
    /// Only records the step as CurrentStep. It does not touch any process's gate or run a
    /// callback. DoResponse calls it just before invoking the callback, so CurrentStep already
    /// shows the new step while the callback runs.
    /// </summary>
    public void NextStep(EGuideStep newStep)
    {
        CurrentStep = newStep;
    }

    //private
    private GuideProcBase GetCurGuideProc()
    {
        //遍历的第一个Guideid任务是当前任务
        foreach (KeyValuePair<int, GuideProcBase> pair in m_GuideProcs)
        {
            // Returns on the first iteration, so the current process is whichever entry the
            // dictionary enumerates first, not the one that fired most recently.
            return pair.Value;
        }
        return null;
    }

    /// <summary>
    /// Maps each tutorial quest id to its process class; each constructor starts the process's gate
    /// at Quest_ClickTaskMenu. An id with no case leaves proc null.
    /// </summary>
    GuideProcBase CreateGuideProc(QuestInfoBody info)
    {
        GuideProcBase proc = null;
        switch ((EGuideQuestId)info.TemplateId)
        {
            case EGuideQuestId.MatchTeach:      //"匹配并学习"
                proc = new GuideProc_MatchTeach(info);
                break;
            case EGuideQuestId.DanceLobby:      //"舞步大厅"
                proc = new GuideProc_DanceLobby(info);
                break;
            case EGuideQuestId.CreateWaitRoom:  //"创建房间"
                proc = new GuideProc_CreateRoom(info);
                break;
            case EGuideQuestId.SetWaitRoom:     //"设置房间"
                proc = new GuideProc_SetRoom(info);
                break;
            case EGuideQuestId.SignIn:          //"签到"
                proc = new GuideProc_SignIn(info);
                break;
            case EGuideQuestId.SevenDayTarget:  //"七日目标"
                proc = new GuideProc_7DayTarget(info);
                break;
            case EGuideQuestId.ChangeCloth:     //"换装"
                proc = new GuideProc_ChangeCloth(info);
                break;
            case EGuideQuestId.HornChat:        //"喇叭聊天"
                proc = new GuideProc_HornChat(info);
                break;
            case EGuideQuestId.ShoppingMall:    //"商场购物"
                proc = new GuideProc_ShoppingMall(info);
                break;
        }

        return proc;
    }
    /// <summary>
    /// 获取元素引导数据
    /// </summary>
    /// <param name="step"></param>
    /// <returns></returns>
    public List<GuideBody> GetGuideBodysByStep(EGuideStep step)
    {
        // The list is never empty, because the first body is added before the switch. A step with
        // no case yields a single body with no text or direction assigned.
        List<GuideBody> list = new List<GuideBody>();
        //每个step至少有一个
        GuideBody body = new GuideBody();
        list.Add(body);
        body.Step = step;

        switch (step)
        {
            #region 新手教学
            case EGuideStep.NoviceTeach_ClickLeft:               //箭头交互引导-点击←键
            case EGuideStep.NoviceTeach_ClickUp:                 //箭头交互引导-点击↑键
            case EGuideStep.NoviceTeach_ClickSpace:              //箭头交互引导-点击空格键
            case EGuideStep.NTOsu_ClickOneClick:                 //OSU-Bubble引导-单击
            case EGuideStep.NTOsu_ClickMultiClickFirst:          //OSU-Bubble引导-多击 
            case EGuideStep.NTOsu_ClickMultiClickSecond:         //OSU-Bubble引导-多击2次

            case EGuideStep.NTLyric_OneClickFirst:               //Lyric-Move引导-单击
            case EGuideStep.NTLyric_OneClickSecond:              //Lyric-Move引导-单击2次

            case EGuideStep.NTBeatup_OneClickFirst:              //Beatup-Move引导-单击
            case EGuideStep.NTBeatup_OneClickSecond:             //Beatup-Move引导-单击2次
            case EGuideStep.NTBeatup_MixClickFirst:              //Beatup-MixMove引导-多击
            case EGuideStep.NTBeatup_MixClickSecond:             //Beatup-MixMove引导-多击2次
                {
                    // The text comes from GetNTGuideDesc, which returns string.Empty for any step
                    // it does not list.
                    body.Desc = GetNTGuideDesc(step);
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 12;
                    body.IsForce = false;
                    //副本
                    if (step == EGuideStep.NTBeatup_MixClickFirst ||
                        step == EGuideStep.NTBeatup_MixClickSecond)
                    {
                        // The two Beatup mix steps get a second body, so one step yields two guide
                        // markers. The clone is made only after every field is set, so it is taken
                        // from the fully filled body.
                        list.Add(body.Clone());
                    }
                }
                break;
            case EGuideStep.NTOsu_SlideOneSlide:                 //滑动引导-滑动
            case EGuideStep.NTOsu_PointerDownLongPress:          //LongPress-滑动
            case EGuideStep.NTLyric_MixClick:                    //Lyric-Move引导-多击
            case EGuideStep.NTLyric_OnePressFirst:               //Lyric-Press引导-单击
            case EGuideStep.NTLyric_OnePressSecond:              //Lyric-Press引导-单击2次
            case EGuideStep.NTLyric_MixPress:                    //Lyric-Move引导-多击

            case EGuideStep.NTBeatup_Press:                      //滑动引导-长按
                {
                    body.Desc = GetNTGuideDesc(step);
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 12;
                    body.IsForce = false;
                    // These steps differ from the click group above only by setting IsClickable to
                    // false.
                    body.IsClickable = false;
                    if (step == EGuideStep.NTLyric_MixClick || step == EGuideStep.NTLyric_MixPress)
                    {
                        // NTLyric_MixClick and NTLyric_MixPress likewise get a cloned second body.
                        list.Add(body.Clone());
                    }
                }
                break;
            #endregion

            #region 日常任务
            case EGuideStep.Quest_ClickTaskMenu:                //打开任务权标
                {
                    body.Desc = "Nhấn giao diện kiểm tra nhiệm vụ mới";
                    body.Direction = EGuideDirection.Down;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.Quest_TaskTitle:                    //接到任务
                {
                    body.Desc = "Nhận nhiệm vụ mới";
                    body.Direction = EGuideDirection.Down;
                    // Most countdown steps in this method also set IsClickable to false. The
                    // exception is the first body of SetWaitRoom_SelectDesc, which has a countdown
                    // but keeps IsClickable unset.
                    body.IsCountdown = true;
                    body.CountdownTime = 3;
                    body.EffectSortingOrder = 12;
                    body.IsClickable = false;
                }
                break;
            case EGuideStep.Quest_TaskDesc:                     //任务介绍                                       
                {
                    // The task text comes from the TaskDesc override of the current process, which
                    // is the first stored one. If no process is stored, Desc stays unassigned.
                    GuideProcBase proc = GetCurGuideProc();
                    if (proc != null)
                    {
                        body.Desc = proc.TaskDesc;
                    }
                    body.Direction = EGuideDirection.Down;
                    body.IsCountdown = true;
                    body.CountdownTime = 3;
                    body.IsClickable = false;
                }
                break;
            case EGuideStep.Quest_TaskClose:                    //关闭任务
                {
                    body.Desc = "Tắt giao diện nhiệm vụ";
                    body.Direction = EGuideDirection.Right;
                    body.EffectSortingOrder = 12;
                }
                break;
            case EGuideStep.DanceLobby_ClickLobby:              //点击舞步大厅按钮
                {
                    body.Desc = "Nhấn vào đại sảnh";
                    body.Direction = EGuideDirection.Down;
                    body.Frame = EGuideFrame.GameHall;
                    body.Offset = new Vector2(-60, 0);
                    body.IsForce = false;
                }
                break;
            case EGuideStep.Quest_CompleteTaskMenu:             //任务可以完成
                {
                    body.Desc = "Nhiệm vụ có thể hoàn thành";
                    body.Direction = EGuideDirection.Down;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.Quest_CompleteTask:                 //任务完成
                {
                    body.Desc = "Ấn hoàn thành nhiệm vụ";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 12;
                }
                break;

            case EGuideStep.CreateWaitRoom_ClickCreate:         //创建房间按钮
                {
                    body.Desc = "Thử tạo phòng nào";
                    body.Direction = EGuideDirection.Down;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.SetWaitRoom_ClickSelect:            //点击选项
                {
                    body.Desc = "Ấn có thể thiết lập tin tức phòng";
                    body.Direction = EGuideDirection.Up;
                }
                break;
            case EGuideStep.SetWaitRoom_SelectDesc:             //选择编辑模式  风格  歌曲  介绍
                {
                    body.Desc = "Ấn hình ảnh chọn bài hát";
                    body.Direction = EGuideDirection.Down;
                    body.IsCountdown = true;
                    body.CountdownTime = 3;
                    body.Offset = new Vector2(0, -70);
                    body.IsForce = false;
                    // This step produces three bodies. The variable is reassigned only after the
                    // first body is already in the list, so the first keeps its countdown and
                    // offset while the next two carry their own text.
                    body = new GuideBody();
                    list.Add(body);
                    body.Step = step;
                    body.Desc = "Có thể chọn các loại bản đồ";
                    body.Direction = EGuideDirection.Down;
                    body.IsForce = false;
                    body = new GuideBody();
                    list.Add(body);
                    body.Step = step;
                    body.Desc = "Có thể chọn các chế độ";
                    body.Direction = EGuideDirection.Down;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.SetWaitRoom_ConfirmSelect:          //确认选项按钮
                {
                    body.Desc = "Xác nhận quay về phòng";
                    body.Direction = EGuideDirection.Down;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.SetWaitRoom_ClickStart:             //等待房间界面开始按钮
                {
                    body.Desc = "Ấn bắt đầu nhảy";
                    body.Direction = EGuideDirection.Right;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.SignIn_ClickSignInIcon:             //签到权标
                {
                    body.Desc = "Ấn mở điểm danh";
                    body.Direction = EGuideDirection.Up;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.SignIn_ClickSignInBtn:              //签到按钮
                {
                    body.Desc = "Ấn chọn tâm trạng";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 11;
                }
                break;
            case EGuideStep.SignIn_ShowMoodPanel:               //心情界面
                {
                    body.Desc = "Hãy chọn tâm trạng của bạn hôm nay";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 11;
                    body.IsClickable = false;
                }
                break;
            case EGuideStep.SignIn_ConfirmSignIn:               //确认签到按钮
                {
                    body.Desc = "Xác nhận";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 11;
                }
                break;
            case EGuideStep.SignIn_ConfirmBuff:                 //确认心情buff
                {
                    body.Desc = "Bạn nhận được Bonus điểm danh rồi";
                    body.Direction = EGuideDirection.Up;
                    body.EffectSortingOrder = 11;
                }
                break;
            case EGuideStep.SignIn_SignInClose:                 //关闭签到按钮
                {
                    body.Desc = "Ấn tắt điểm danh";
                    body.Direction = EGuideDirection.Right;
                    body.EffectSortingOrder = 11;
                }
                break;
            case EGuideStep.SevenDayTarget_ClickAC:             //活动权标
                {
                    body.Desc = "Ấn vào Trung tâm Event";
                    body.Direction = EGuideDirection.Down;
                    body.Frame = EGuideFrame.Activity;
                    body.Offset = new Vector2(-15, 0);
                    body.IsForce = false;
                }
                break;
            case EGuideStep.SevenDayTarget_TitleDesc:           //达到目标消息
                {
                    body.Desc = "Đã hoàn thành mục tiêu ngày đầu tiên";
                    body.Direction = EGuideDirection.Down;
                    body.IsCountdown = true;
                    body.CountdownTime = 3;
                    body.IsClickable = false;
                }
                break;
            case EGuideStep.SevenDayTarget_ClickRewardBtn:      //领取奖励按钮
                {
                    body.Desc = "Ấn nhận phần thưởng";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 52;
                }
                break;
            case EGuideStep.SevenDayTarget_ACClose:             //关闭活动
                {
                    body.Desc = "Tắt giao diện Event";
                    body.Direction = EGuideDirection.Right;
                    body.EffectSortingOrder = 52;
                }
                break;
            case EGuideStep.ChangeCloth_ClickBagMenu:           //换装打开背包
                {
                    body.Desc = "Thử mặc trang phục mới nào";
                    body.Direction = EGuideDirection.Down;
                }
                break;
            case EGuideStep.ChangeCloth_SelectClothType:        //等待界面选择类型
                {
                    body.Desc = "Chọn kiểu tóc";
                    body.Direction = EGuideDirection.Right;
                    body.EffectSortingOrder = 16;
                }
                break;
            case EGuideStep.ChangeCloth_ClickItemElem:          //点击需要替换的物品
                {
                    body.Desc = "Ấn biểu tượng trang phục để đổi";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 16;
                }
                break;
            case EGuideStep.ChangeCloth_SaveCloth:              //保存穿戴衣服
                {
                    body.Desc = "Nhớ lưu nhé";
                    body.Direction = EGuideDirection.Left;
                    body.EffectSortingOrder = 16;
                }
                break;
            case EGuideStep.HornChat_ClickMiniChat:             //打开聊天框
                {
                    body.Desc = "Mở giao diện chat";
                    body.Direction = EGuideDirection.Down;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.HornChat_ClickCurChannelText:       //点击当前输出频道
                {
                    body.Desc = "Chọn kênh gửi";
                    body.Direction = EGuideDirection.Up;
                }
                break;
            case EGuideStep.HornChat_ClickChannelBtn:           //切换到大喇叭输出频道
                {
                    body.Desc = "Chọn loa to";
                    body.Direction = EGuideDirection.Up;
                }
                break;
            case EGuideStep.HornChat_InputText:                 //输入框
                {
                    body.Desc = "Nhập nội dung muốn gửi";
                    body.Direction = EGuideDirection.Up;
                }
                break;
            case EGuideStep.HornChat_ClickSendBtn:              //点击发送按钮
                {
                    body.Desc = "Ấn gửi";
                    body.Direction = EGuideDirection.Up;
                }
                break;
            case EGuideStep.Mall_ClickMall:                     //点击商场Tab
                {
                    body.Desc = "Ấn vào Shop";
                    body.Direction = EGuideDirection.Up;
                    body.Frame = EGuideFrame.Mall;

                }
                break;
            case EGuideStep.Mall_ShowMoney:                     //显示钻石
                {
                    body.Desc = "Đã nhận tiền, mau mua đồ thôi";
                    body.Direction = EGuideDirection.Down;
                    body.IsCountdown = true;
                    body.CountdownTime = 3;
                    body.IsClickable = false;
                }
                break;
            case EGuideStep.Mall_ClickClothToggle:              //点击衣服
                {
                    body.Desc = "Đã nhận tiền, mau mua đồ thôi";
                    body.Direction = EGuideDirection.Up;
                    body.EffectSortingOrder = 18;
                }
                break;
            case EGuideStep.Mall_ClickHairToggle:               //选择头发分页
                {
                    body.Desc = "Chọn các loại tóc";
                    body.Direction = EGuideDirection.Right;
                    body.EffectSortingOrder = 18;
                }
                break;
            case EGuideStep.Mall_ClickGoodItem:                 //点击物品按钮
                {
                    body.Desc = "Ấn chọn đồ mình muốn";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 18;
                }
                break;
            case EGuideStep.Mall_ClickBuyBtn:                   //点击购买按钮
                {
                    body.Desc = "Ấn mua";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 18;
                }
                break;
            case EGuideStep.Mall_ClickShoppingCartBtn:          //点击购物车
                {
                    body.Desc = "Mở giỏ hàng";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 18;

                }
                break;
            case EGuideStep.ShoppingCart_ShowDuration:          //继续显示引导
                {
                    body.Desc = "Có thể chọn mua trang phục thời hạn";
                    body.Direction = EGuideDirection.Down;
                    body.IsCountdown = true;
                    body.CountdownTime = 3;
                    body.IsClickable = false;
                }
                break;
            case EGuideStep.ShoppingCart_ShowVipDiscount:
                {
                    body.Desc = "Tăng cấp VIP sẽ tăng chiết khấu mua đồ";
                    body.Direction = EGuideDirection.Down;
                    body.IsCountdown = true;
                    body.CountdownTime = 3;
                    body.IsClickable = false;
                }
                break;
            case EGuideStep.ShoppingCart_ClickPayBtn:           //点击购物车中的购买物品按钮
                {
                    body.Desc = "Ấn mua vật phẩm";
                    body.Direction = EGuideDirection.Down;
                    // Only this step sets a sorting layer name. Every other body keeps the default
                    // layer and differs only by EffectSortingOrder.
                    body.EffectSortingLayerName = "TopLayer";   //特殊显示层级处理
                    body.EffectSortingOrder = 37;
                }
                break;
            case EGuideStep.MatchTeach_ClickSetIcon:            //点击设置按钮
                {
                    body.Desc = "Mở giao diện Cài đặt";
                    body.Direction = EGuideDirection.Right;
                    body.IsForce = false;
                }
                break;
            case EGuideStep.MatchTeach_SelectTeachTab:          //选择教学分页
                {
                    body.Desc = "Chọn phần Hướng dẫn";
                    body.Direction = EGuideDirection.Left;
                    body.EffectSortingOrder = 11;
                }
                break;
            case EGuideStep.MatchTeach_ClickTeachBtn:           //点击进入教学按钮
                {
                    body.Desc = "Thử học chế độ 4K nhé";
                    body.Direction = EGuideDirection.Down;
                    body.EffectSortingOrder = 11;
                }
                break;
            #endregion
        }

        return list;
    }

    /// <summary>
    /// Supplies text only for the novice-teach steps; GetGuideBodysByStep calls it from its two
    /// novice-teach groups. Any other step gets string.Empty.
    /// </summary>
    string GetNTGuideDesc(EGuideStep step)
    {
        switch (step)
        {
            case EGuideStep.NoviceTeach_ClickLeft:               //箭头交互引导-点击←键
                return "Ấn phím ←";
            case EGuideStep.NoviceTeach_ClickUp:                 //箭头交互引导-点击↑键
                return "Ấn phím ↑";
            case EGuideStep.NoviceTeach_ClickSpace:              //箭头交互引导-点击空格键
                return "Nhập xong ấn phím cách";
            case EGuideStep.NTOsu_ClickOneClick:                 //OSU-Bubble引导-单击
                return "Khi đếm nhịp trùng với vòng ngoài bong bóng là hoàn hảo để nhấn";
            case EGuideStep.NTOsu_ClickMultiClickFirst:          //OSU-Bubble引导-多击 
                return "Nhấn 1 lần";
            case EGuideStep.NTOsu_ClickMultiClickSecond:         //OSU-Bubble引导-多击2次

                return "Nhấn 2 lần";
            case EGuideStep.NTOsu_SlideOneSlide:                 //滑动引导-滑动
                return "Ngón tay trượt nhanh theo hướng mũi tên";
            case EGuideStep.NTOsu_PointerDownLongPress:          //Hold引导-滑动
                return "Nhấn và giữ bong bóng";

            case EGuideStep.NTLyric_OneClickFirst:               //Lyric-Move引导-单击
                return "Khi đếm nhịp trùng bóng, nhấn phím chỉ hướng tương ứng";
            case EGuideStep.NTLyric_OneClickSecond:              //Lyric-Move引导-单击2次
                return "Nhấn phím chỉ hướng tương ứng";
            case EGuideStep.NTLyric_MixClick:                    //Lyric-Move引导-多击
                return "Cùng lúc nhấn 2 phím chỉ hướng";

            case EGuideStep.NTLyric_OnePressFirst:               //Lyric-Press引导-单击
                return "Nhấn và giữ phím chỉ hướng tới khi kết thúc";
            case EGuideStep.NTLyric_OnePressSecond:              //Lyric-Press引导-单击2次
                return "Nhấn và giữ phím chỉ hướng tới khi kết thúc";
            case EGuideStep.NTLyric_MixPress:                    //Lyric-Move引导-多击
                return "Cùng lúc nhấn và giữ 2 phím chỉ hướng";

            case EGuideStep.NTBeatup_OneClickFirst:              //Beatup-Move引导-单击
            // Both Beatup single-click steps share one text.
            case EGuideStep.NTBeatup_OneClickSecond:             //Beatup-Move引导-单击2次
                return "Khi mũi tên tới đích, nhấn phím tương ứng trên đường";
            case EGuideStep.NTBeatup_MixClickFirst:              //Beatup-MixMove引导-多击
                return "Nhấn đồng thời";
            case EGuideStep.NTBeatup_MixClickSecond:             //Beatup-MixMove引导-多击2次
                return "Nhấn đồng thời lần nữa";
            case EGuideStep.NTBeatup_Press:
                return "Nhấn và giữ";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the numerically following enum value; Max maps to itself, so repeated calls stop
    /// there. The cast does not check that step + 1 is a declared member, because C# allows any
    /// integer value in an enum.
    /// </summary>
    public EGuideStep GetNextStep(EGuideStep step)
    {
        if (step == EGuideStep.Max)
        {
            return EGuideStep.Max;
        }

        EGuideStep nextStep = (EGuideStep)((int)step + 1);
        return nextStep;
    }

    /// <summary>
    /// Resets CurrentStep to None and drops every process and every registered callback. Callbacks
    /// must be registered again before any step can fire, and quests must be re-added through
    /// AddGuideProc.
    /// </summary>
    public void ClearData()
    {
        NextStep(EGuideStep.None);
        m_GuideProcs.Clear();
        m_Responses.Clear();
    }

}//GuideData class
