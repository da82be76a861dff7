using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens, hides and destroys the windows. A window's prefab is loaded with Resources.Load from
/// "UI/" + its EWndID name (e.g. "UI/UI_GuildBoss"); the prefab's root holds the UIWindow and its Canvas.
/// </summary>
public static class UIManager
{
    private static readonly Dictionary<EWndID, UIWindow> s_Windows = new Dictionary<EWndID, UIWindow>();
    private static Camera s_UICamera;

    /// <summary>
    /// Opens the window; the enumerator ends once it is shown.
    /// </summary>
    public static IEnumerator ShowUIAsync(EWndID wndId, object uiData = null)
    {
        return ShowUI(wndId, uiData, EWndID.None);
    }

    /// <summary>
    /// Opens the window now (a window that loads over frames shows when it is ready) and hides
    /// fromWnd, the window it is opened from.
    /// </summary>
    public static void ShowUISync(EWndID wndId, object uiData, EWndID fromWnd = EWndID.None)
    {
        IEnumerator itor = ShowUI(wndId, uiData, fromWnd);
        if (itor.MoveNext())
        {
            GameMain.maingame.StartCoroutine(itor);
        }
    }

    public static void HideUI(EWndID wndId)
    {
        UIWindow window;
        if (s_Windows.TryGetValue(wndId, out window) && window != null && window.UIState == EUIState.Show)
        {
            window.HideWindow();
        }
    }

    public static void DestroyAllUI()
    {
        foreach (UIWindow window in s_Windows.Values)
        {
            if (window != null)
            {
                if (window.UIState == EUIState.Show)
                {
                    window.HideWindow();
                }
                Object.Destroy(window.gameObject);
            }
        }
        s_Windows.Clear();
    }

    /// <summary>
    /// The camera the window canvases render through.
    /// </summary>
    public static Camera GetUICamera()
    {
        if (s_UICamera == null)
        {
            s_UICamera = new GameObject("UICamera").AddComponent<Camera>();
        }
        return s_UICamera;
    }

    private static IEnumerator ShowUI(EWndID wndId, object uiData, EWndID fromWnd)
    {
        UIWindow window;
        if (!s_Windows.TryGetValue(wndId, out window) || window == null)
        {
            GameObject go = Object.Instantiate(Resources.Load<GameObject>("UI/" + wndId));
            // Awake runs now even if the prefab was saved inactive.
            go.SetActive(true);
            window = go.GetComponent<UIWindow>();
            window.WndID = wndId;
            s_Windows[wndId] = window;
        }

        IEnumerator itor = window.ShowWindow(uiData);
        while (itor.MoveNext())
        {
            yield return null;
        }

        if (fromWnd != wndId)
        {
            HideUI(fromWnd);
        }
    }
}
