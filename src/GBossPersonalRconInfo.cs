/*
 * Lists the player's personal scout rewards. On the first show, one element is instantiated for
 * each entry of the scout reward config dictionary and keyed by its config id. Each show then
 * scrolls to the top, binds item visuals, and applies the server's claim record together with the
 * player's total scout exp. Claim responses that arrive while the list is enabled mark the
 * matching element as claimed.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public class GBossPersonalRconInfo : MonoBehaviour
{
    [SerializeField] 
    private GBossPersonalRconRewardElem m_BossPersonalRconRewardElem;
    [SerializeField]
    private RectTransform m_RectTransform;
    [SerializeField]
    private RectTransform m_ScrollContent;
    /// <summary>
    /// Elements are built once per component instance; later changes to the config dictionary are
    /// not reflected.
    /// </summary>
    private bool m_HasInited;
    /// <summary>
    /// Keyed by config id, the same id that claim requests send and claim responses return.
    /// </summary>
    private Dictionary<int, GBossPersonalRconRewardElem> m_Elems = new Dictionary<int, GBossPersonalRconRewardElem>();

    void OnEnable()
    {
        EventManager.AddL2UEventListener<GuildBossPlayerGetSCountRewardRsp>("L2U_GuildBoss_PlayerGetSCountRewardRsp", OnHandleGuildBossPlayerGetSCountRewardRsp);
    }

    void OnDisable()
    {
        EventManager.RemoveL2UEventListener<GuildBossPlayerGetSCountRewardRsp>("L2U_GuildBoss_PlayerGetSCountRewardRsp", OnHandleGuildBossPlayerGetSCountRewardRsp);
    }

    private void OnHandleGuildBossPlayerGetSCountRewardRsp(GuildBossPlayerGetSCountRewardRsp rsp)
    {
        // An id with no element only logs an error; no element changes.
        if (m_Elems.ContainsKey(rsp.Id))
        {
            // The element is marked claimed and checked against the player's current total exp.
            m_Elems[rsp.Id].RefreshRewardStatus(true, GuildBossLogic.Instance.ScoutInfo.MyTotalScoutsExp);
        }
        else
        {
            Debug.LogError("GuildBossPlayerGetSCountRewardRsp.Id is error, Id = " + rsp.Id);
        }
    }

    public void ShowView()
    {
        gameObject.SetActive(true);
    }

    public void ShowView(GuildBossPlayerOpenRewardUiRsp rsp)
    {
        InitUI();
        BackToTop();
        foreach (var item in m_Elems)
        {
            item.Value.LoadAtlas();
        }
        RefreshUI(rsp.ScountGetRewardRecord, GuildBossLogic.Instance.ScoutInfo.MyTotalScoutsExp);
        gameObject.SetActive(true);
    }

    private void InitUI()
    {
        if (!m_HasInited)
        {
            m_HasInited = true;
            Dictionary<int, StaticData.GuildBossPlayerScountRewardConf> cache = GuildBossLogic.Instance.PlayerScountRewardConfDic;
            if (cache != null)
            {
                foreach (var item in cache)
                {
                    GameObject elemGo = Object.Instantiate(m_BossPersonalRconRewardElem.gameObject);
                    GBossPersonalRconRewardElem elem = elemGo.GetComponent<GBossPersonalRconRewardElem>();
                    // Keys come from a dictionary, so Add never meets a duplicate here.
                    m_Elems.Add(item.Key, elem);
                    elem.InitElem(item.Value);
                    Transform elemTransform = elemGo.transform;
                    elemTransform.SetParent(m_RectTransform);
                    elemTransform.localPosition = Vector3.zero;
                    elemTransform.localScale = Vector3.one;
                }
            }
        }
    }

    /// <summary>
    /// Only ids present in the server record are refreshed; others keep their previous state. An id
    /// with no element is skipped.
    /// </summary>
    private void RefreshUI(Dictionary<int, bool> ScountRewardStateList, int myExp)
    {
        if (ScountRewardStateList != null)
        {
            foreach (var item in ScountRewardStateList)
            {
                if (m_Elems.ContainsKey(item.Key))
                {
                    m_Elems[item.Key].RefreshRewardStatus(item.Value, myExp);
                }
            }
        }
    }

    public void HideView(bool bReleaseAtlas)
    {
        if (bReleaseAtlas)
        {
            foreach (var item in m_Elems)
            {
                item.Value.ReleaseAtlas();
            }
        }
        gameObject.SetActive(false);
    }

    public void BackToTop()
    {
        // Only the y coordinate is reset, leaving x and z as they were.
        Vector3 pos = m_ScrollContent.anchoredPosition3D;
        pos.y = 0;
        m_ScrollContent.anchoredPosition3D = pos;

        UnityEngine.UI.ScrollRect scrollRect = m_ScrollContent.transform.GetComponentInParent<UnityEngine.UI.ScrollRect>();
        if (scrollRect != null)
        {
            // Stopping the scroll velocity prevents leftover inertia from moving the content away
            // from the top again.
            scrollRect.velocity = Vector2.zero;
        }
    }
}
