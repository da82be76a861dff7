/*
 * Runs the tutorial form of the osu-style dance match on top of NoviceTeachMatchBase, supplying
 * its own stage and mark objects. OnInitDance builds per-type object pools, and OnPrepareMatch
 * turns the stage's operator, section and show-time lists into timed events shifted by the stage
 * offset. When these events fire, they take pooled elements, update section info and prompts, and
 * play the show-time visuals. OsuBeatFinish feeds finished beats into the mark data, and
 * OnDoUpdate settles one round each round time, but only during the OsuPractice step. The Only*
 * and tween methods drive a single element by hand for tutorial demonstrations.
 */
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;
using UnityEngine.UI;

public class NoviceTeachOsu : NoviceTeachMatchBase
{
    [SerializeField]
    private Image m_ShowTime;
    [SerializeField]
    private OsuMatchPrompt m_OsuMatchPrompt;
    [SerializeField]
    private Transform m_OsuElemRoot;
    [SerializeField]
    private Transform m_OsuRankRoot;
    [SerializeField]
    private Transform m_OsuElemCache;
    [SerializeField]
    private Transform m_OsuRankCache;
    [SerializeField]
    private GameObject[] m_OsuElemPreb;
    [SerializeField]
    private GameObject[] m_OsuRankPreb;

    [SerializeField]
    private Image m_FingerImg;

    // 轮次时间(洋流时间)
    private float m_fOsuRoundTime = 0f;
    // 洋流标记持续时间
    private float m_fOsuMarkTime = 0f;
    // 当前的洋流元素
    private OsuMatchElement m_OsuElement = null;

    // 舞蹈阶段具体
    private OsuMatchStage m_OsuMatchStage = new OsuMatchStage();
    // 洋流标记数据
    private NoviceTeachOsuMark m_OsuMatchMark = new NoviceTeachOsuMark();
    // 洋流元素缓存池
    private Queue<OsuMatchElement>[] m_OsuMatchElems = new Queue<OsuMatchElement>[6];
    // 洋流星级缓存池
    private Queue<OsuRankElem>[] m_OsuRankElems = new Queue<OsuRankElem>[5];

    /// <summary>
    /// These overrides give the base class this match's stage and mark objects.
    /// </summary>
    protected override MatchStageBase MatchStageDetail { get { return m_OsuMatchStage; } }
    protected override MatchMarkBase MatchMarkData { get { return m_OsuMatchMark; } }

    public OsuMatchElement CurOsuElement { get { return m_OsuElement; } }

    // 创建新洋流星级
    public OsuRankElem CreateOsuRank(EMatchBeatRank eBeatRank)
    {
        OsuRankElem rankElement = null;
        // A rank value at or beyond the pool length returns null without instantiating anything.
        if ((int)eBeatRank < m_OsuRankElems.Length)
        {
            var matchElemsCache = m_OsuRankElems[(int)eBeatRank];
            if (matchElemsCache.Count > 0)
            {
                rankElement = matchElemsCache.Dequeue();
            }
            else
            {
                // Only newly instantiated objects are named after their rank and registered with
                // this control; pooled ones keep their earlier registration.
                GameObject rankElemObj = Object.Instantiate(m_OsuRankPreb[(int)eBeatRank]);
                rankElemObj.name = eBeatRank.ToString();
                rankElement = rankElemObj.GetComponent<OsuRankElem>();
                rankElement.RegisterOsuControl(this);
            }
            rankElement.transform.SetParent(m_OsuRankRoot);
            // Last sibling draws above earlier ranks under the root; the element is left inactive
            // for the caller to activate.
            rankElement.transform.SetAsLastSibling();
            rankElement.transform.localPosition = Vector3.zero;
            rankElement.transform.localScale = Vector3.one;
            rankElement.transform.localRotation = Quaternion.identity;
            rankElement.gameObject.SetActive(false);
        }
        return rankElement;
    }

    // 回收洋流星级
    public void RecyleOsuRank(OsuRankElem rankElement)
    {
        // Recycling reparents to the cache and queues the element by OsuRankType; it does not
        // deactivate it or reset its scale, which CreateOsuRank does on reuse.
        rankElement.transform.SetParent(m_OsuRankCache);
        rankElement.transform.localPosition = Vector3.zero;
        rankElement.transform.localRotation = Quaternion.identity;

        var eleType = (int)rankElement.OsuRankType;
        var matchElemsCache = m_OsuRankElems[eleType];
        matchElemsCache.Enqueue(rankElement);
    }
    // 回收洋流元素
    public void RecycleOsuElement(OsuMatchElement osuElement)
    {
        osuElement.transform.SetParent(m_OsuElemCache);
        osuElement.transform.localPosition = Vector3.zero;
        osuElement.transform.localRotation = Quaternion.identity;

        // The element is queued by ElemOpType, the same index CreateOsuElement dequeues from.
        var eleType = (int)osuElement.ElemOpType;
        var matchElemsCache = m_OsuMatchElems[eleType];
        matchElemsCache.Enqueue(osuElement);
    }

    public void OsuBeatSound(EMatchBeatRank eBeatRank)
    {
    }

    public void OsuBeatFinish(EOsuOperator eOsuBall, EMatchBeatRank eBeatRank, EMatchBeatRank eEndRank, int nMidCount)
    {
        // The beat is recorded first, so UpdateMarkInfo displays data that includes it.
        m_OsuMatchMark.HandleOsuBeat(eOsuBall, eBeatRank, eEndRank, nMidCount);
        UpdateMarkInfo();
    }

    protected override void OnInitDance()
    {
        // The queues exist only after this runs, so the create and recycle methods depend on it
        // coming first.
        for (int i = 0; i < m_OsuMatchElems.Length; i++)
        {
            m_OsuMatchElems[i] = new Queue<OsuMatchElement>();
        }
        for (int i = 0; i < m_OsuRankElems.Length; i++)
        {
            m_OsuRankElems[i] = new Queue<OsuRankElem>();
        }
    }

    protected override void OnPrepareMatch()
    {
        // 单次洋流轮次时间
        m_fOsuRoundTime = 60 * m_OsuMatchStage.BeatD / m_OsuMatchStage.BPM;
        // 发射洋流准备时间(洋流移动时间)
        var fElemMoveTime = 1.5f * m_fOsuRoundTime;

        // 所有洋流
        for (int i = 0; i < m_OsuMatchStage.OsuOperator.Count; i++)
        {
            OsuMatchOperator osuOperator = m_OsuMatchStage.OsuOperator[i];
            AddOsuOperator(osuOperator.OperatorTime + m_OsuMatchStage.Offset, osuOperator);
        }
        // 所有轮次(小节)开始
        for (int i = 0; i < m_OsuMatchStage.OsuSectionBegin.Count; i++)
        {
            // Section events fire one move time early, so the prompt leads the section. With a
            // section at 10, offset 0.5 and move time 3, the event fires at 7.5.
            var fSectionTime = m_OsuMatchStage.OsuSectionBegin[i] + m_OsuMatchStage.Offset - fElemMoveTime;
            AddOsuSectionBegin(fSectionTime, i + 1, m_OsuMatchStage.OsuSectionBegin.Count, fElemMoveTime);
        }
        // 所有播放表现做秀开始时间
        for (int i = 0; i < m_OsuMatchStage.OsuShowTimeBegin.Count; i++)
        {
            // Show-time begin and end times are shifted by the same stage offset as operators.
            AddOsuShowTimeBegin(m_OsuMatchStage.OsuShowTimeBegin[i] + m_OsuMatchStage.Offset);
        }
        // 所有播放表现做秀结束时间
        for (int i = 0; i < m_OsuMatchStage.OsuShowTimeEnd.Count; i++)
        {
            AddOsuShowTimeEnd(m_OsuMatchStage.OsuShowTimeEnd[i] + m_OsuMatchStage.Offset);
        }
    }

    protected override void OnDoUpdate()
    {
        // The round timer only advances during the OsuPractice step; otherwise it is frozen.
        if ( NoviceTeachLogic.Instance.CurrentStep == ENoviceTeachStep.OsuPractice)
        {
            // 持续时间
            if (m_fOsuMarkTime >= m_fOsuRoundTime)
            {
                // Subtracting rather than zeroing keeps the overshoot: with a round time of 2, an
                // accumulated 2.03 leaves 0.03 toward the next round.
                m_fOsuMarkTime -= m_fOsuRoundTime;
                // 结算洋流标记
                var eRankType = m_OsuMatchMark.HandleOsuRound();
                UpdateDanceAni(eRankType);
            }
            m_fOsuMarkTime += DeltaTime;
        }
    }

    // 添加洋流事件
    private void AddOsuOperator(float fTime, OsuMatchOperator osuOperator)
    {
        // The operator is pushed as parameter 0, which OnOsuOperator reads back by index.
        TimeEventElement matchElement = new TimeEventElement(fTime, OnOsuOperator);
        matchElement.PushParam(osuOperator);
        AddMatchEvent(matchElement);
    }

    // 添加洋流小节开始事件
    private void AddOsuSectionBegin(float fTime, int nSectionNum, int nSectionCount, float fGapTime)
    {
        TimeEventElement matchElement = new TimeEventElement(fTime, OnOsuSectionBegin);
        // The push order gives indices 0, 1 and 2, which OnOsuSectionBegin reads back as section
        // number, section count and gap time.
        matchElement.PushParam(nSectionNum);
        matchElement.PushParam(nSectionCount);
        matchElement.PushParam(fGapTime);
        AddMatchEvent(matchElement);
    }

    // 添加洋流小节结束事件
    private void AddOsuSectionEnd(float fTime)
    {
        TimeEventElement matchElement = new TimeEventElement(fTime, OnOsuSectionEnd);
        AddMatchEvent(matchElement);
    }

    // 添加洋流表现做秀开始事件
    private void AddOsuShowTimeBegin(float fTime)
    {
        TimeEventElement matchElement = new TimeEventElement(fTime, OnOsuShowTimeBegin);
        AddMatchEvent(matchElement);
    }

    // 添加洋流表现做秀结束事件
    private void AddOsuShowTimeEnd(float fTime)
    {
        TimeEventElement matchElement = new TimeEventElement(fTime, OnOsuShowTimeEnd);
        AddMatchEvent(matchElement);
    }

    // 创建洋流元素
    private OsuMatchElement CreateOsuElement(OsuMatchOperator osuOperator)
    {
        OsuMatchElement matchElement = null;
        if ((int)osuOperator.OsuOpType < m_OsuMatchElems.Length)
        {
            var matchElemsCache = m_OsuMatchElems[(int)osuOperator.OsuOpType];
            if (matchElemsCache.Count > 0)
            {
                matchElement = matchElemsCache.Dequeue();
            }
            else
            {
                GameObject elemObj = Object.Instantiate(m_OsuElemPreb[(int)osuOperator.OsuOpType]);
                matchElement = elemObj.GetComponent<OsuMatchElement>();
                matchElement.RegisterOsuControl(this);
            }
            matchElement.transform.SetParent(m_OsuElemRoot);
            // As first sibling, a new element draws behind the ones already on screen.
            matchElement.transform.SetAsFirstSibling();
            matchElement.transform.localPosition = Vector3.zero;
            matchElement.transform.localScale = Vector3.one;
            matchElement.transform.localRotation = Quaternion.identity;
            matchElement.gameObject.SetActive(false);

            // The element is reinitialised for this operator after its transform reset and stays
            // inactive until it is opened or activated.
            matchElement.ReinitOsuElement(osuOperator);
        }
        return matchElement;
    }

    // 洋流事件
    private void OnOsuOperator(TimeEventElement timeEventElem)
    {
        OsuMatchOperator osuOperator = (OsuMatchOperator)timeEventElem.EventParam[0];
        OsuMatchElement matchElement = CreateOsuElement(osuOperator);
        if (matchElement != null)
        {
            // How late the event fired: an event at 5.0 handled at 5.02 passes 0.02 so the element
            // can catch up.
            float offTime = CurrentTime - timeEventElem.EventTime;
            matchElement.OpenOsuElememt(offTime);
        }
    }

    // 洋流轮开始动作事件
    private void OnOsuSectionBegin(TimeEventElement timeEventElem)
    {
        var nSectionNum = (int)timeEventElem.EventParam[0];
        var nSectionCount = (int)timeEventElem.EventParam[1];

        UpdateSectionInfo(nSectionNum, nSectionCount);
        // 洋流流光提示
        var fGapTime = (float)timeEventElem.EventParam[2];
        // The prompt lasts fGapTime, which equals the element move time set in OnPrepareMatch.
        m_OsuMatchPrompt.ActivePrompt(fGapTime);
    }

    // 洋流轮结束动作事件
    private void OnOsuSectionEnd(TimeEventElement timeEventElem)
    {

    }


    // 洋流表现做秀开始事件
    private void OnOsuShowTimeBegin(TimeEventElement timeEventElem)
    {
        m_ShowTime.gameObject.SetActive(true);
        MSceneBehaviour.Current.OnBeginShowTime();
        ShowTimeClipPlay();
        // Alpha fades linearly to 0 over 3 seconds, then OnOsuShowTimeFade hides the image.
        TweenAlpha.Tween(m_ShowTime.gameObject, 0f, EaseType.Linear, LoopType.None, 3f, OnOsuShowTimeFade);
    }

    private void OnOsuShowTimeFade()
    {
        m_ShowTime.gameObject.SetActive(false);

        // Alpha is restored to 1 so the next show time starts fully opaque.
        Color color = m_ShowTime.color;
        color.a = 1f;
        m_ShowTime.color = color;
    }

    // 洋流表现做秀结束事件
    private void OnOsuShowTimeEnd(TimeEventElement timeEventElem)
    {
        MSceneBehaviour.Current.OnEndShowTime();
    }

    //precess之前，单个洋流展示
    public void OnlyShowOsuOperator(OsuMatchOperator osuOperator)
    {
        // Stored so the later Only* and tween calls can reach it; those calls do nothing while it
        // is null.
        m_OsuElement = CreateOsuElement(osuOperator);
        m_OsuElement.ResetOsuElement(0f);
        m_OsuElement.BasicCircle.gameObject.SetActive(true);
        m_OsuElement.gameObject.SetActive(true);
    }

    public void OnlyEnableBasicCircle()
    {
        if (m_OsuElement != null)
        {
            // The circle timing comes from OsuMatchOperator's shared constants.
            m_OsuElement.BasicCircle.EnableCircle(OsuMatchOperator.CircleTime, 0f, OsuMatchOperator.BadTime, -1);
        }
    }
        
    public void OnlyEnableExtraCircle()
    {
        // Only multi-click elements have an extra circle, so the cast happens only after checking
        // the type.
        if (m_OsuElement != null && m_OsuElement.ElemOpType == EOsuOperator.MultiClick)
        {
            (m_OsuElement as OsuElemMultiClick).EnableExtraCircle();
        }
    }

    public void ShowOneSlideTween(bool isShow)
    {
        if (m_OsuElement != null)
        {
            // The previous tween is stopped and the position reset before toggling, so repeated
            // calls restart from the origin instead of stacking.
            TweenPosition.Deactive(m_FingerImg.gameObject);
            m_FingerImg.transform.localPosition = Vector3.zero;
            m_FingerImg.gameObject.SetActive(isShow);
            if (isShow)
            {
                // The finger moves repeatedly toward (100, 0, 0) over 2 seconds per loop.
                TweenPosition.Tween(m_FingerImg.gameObject, new Vector3(100, 0, 0), true, EaseType.Linear, LoopType.Loop, 2.0f, null);
            }
        }
    }

    public void ShowLongPressTween(bool isShow)
    {
        if (m_OsuElement != null)
        {
            TweenScale.Deactive(m_FingerImg.gameObject);
            m_FingerImg.transform.localScale = Vector3.one;
            m_FingerImg.gameObject.SetActive(isShow);
            if (isShow)
            {
                // The finger shrinks to 0.9 once over 0.5 seconds.
                TweenScale.Tween(m_FingerImg.gameObject, new Vector3(0.9f, 0.9f, 0.9f), EaseType.Linear, LoopType.None, 0.5f, null);
            }
        }
    }
}
