/*
 * Builds and refreshes the total-consumption activity panel. InitUI fills the description and time
 * range, makes one row per static tier entry under the container, and then applies the current
 * state. While the panel is enabled, each consumption-state notice re-applies that state: per-row
 * statuses and the current total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 累计消费活动: one TConsumptionElem row per tier, fed by the consumption state.
/// </summary>
public class TConsumptionContent : ActivityDetailBase
{
    [SerializeField]
    private RectTransform m_ElemContainer;

    [SerializeField]
    private TConsumptionElem m_ElemPrefab;

    [SerializeField]
    private Text m_ActivityDescription;

    [SerializeField]
    private Text m_TimeRange;

    [SerializeField]
    Text m_TxtCurConsumption;

    readonly List<TConsumptionElem> m_Elems = new List<TConsumptionElem>();

    void OnEnable()
    {
        // The listener is attached only while the panel is enabled, so a notice that arrives while
        // it is disabled shows only after the next InitUI call.
        EventManager.AddL2UEventListener("L2U_PlayerActivityTotalConsumptionStateNtf", HandleActivityTotalConsumptionStateNtf);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener("L2U_PlayerActivityTotalConsumptionStateNtf", HandleActivityTotalConsumptionStateNtf);
    }

    /// <summary>
    /// Rows are built once per panel, then the state is applied to them.
    /// </summary>
    public override void InitUI()
    {
        if (!m_HasInitUI)
        {
            m_HasInitUI = true;
            var data = ActivityLogic.Instance.GetActivityData().GetActivityStaticDataById(m_ActivityId);
            m_ActivityDescription.text = data.Description;
            m_TimeRange.text = data.BeginTime + " - " + data.EndTime;
            var dic = ActivityLogic.Instance.GetActivityData().TotalConsumptionStaticDataDic;
            // Rows follow the dictionary's enumeration order, and this order must match the tier
            // order of the status list, since statuses are paired to rows by index.
            foreach (var elem in dic)
            {
                var view = Instantiate(m_ElemPrefab.gameObject);
                var script = view.GetComponent<TConsumptionElem>();
                m_Elems.Add(script);
                script.InitUI(elem.Value);
                var trans = view.transform;
                // SetParent keeps the world position by default, so the local position and scale
                // are reset to put the row at the container's origin at unit scale.
                trans.SetParent(m_ElemContainer);
                trans.localPosition = Vector3.zero;
                trans.localScale = Vector3.one;
            }
        }
        HandleActivityTotalConsumptionStateNtf();
    }

    /// <summary>
    /// Statuses are matched to rows by index; none before the first notice.
    /// </summary>
    void HandleActivityTotalConsumptionStateNtf()
    {
        var tData = ActivityLogic.Instance.GetActivityData().TotalConsumptionData;
        if (tData.TargetStatus != null)
        {
            // Both counts bound the loop: with 5 statuses and 4 rows, 4 rows refresh and the extra
            // status is ignored.
            for (var i = 0; i < tData.TargetStatus.Count && i < m_Elems.Count; ++i)
            {
                m_Elems[i].RefreshUI(tData.TargetStatus[i]);
            }
        }
        m_TxtCurConsumption.text = tData.CurTotalConsumption.ToString();
    }
}
