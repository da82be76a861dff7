using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the windows that UIManager opens.
/// </summary>
public abstract class UIWindow : MonoBehaviour
{
    /// <summary>
    /// The window's root canvas (the Canvas on the prefab's root object).
    /// </summary>
    protected Canvas UICanvas { get; private set; }

    /// <summary>
    /// The id this window was opened under.
    /// </summary>
    public EWndID WndID { get; internal set; }

    public EUIState UIState { get; private set; }

    public void ChangeUIState(EUIState state)
    {
        UIState = state;
    }

    protected void Awake()
    {
        UICanvas = GetComponent<Canvas>();
        OnDoAwake();
    }

    protected void OnEnable()
    {
        OnDoEnable();
    }

    protected void OnDisable()
    {
        OnDoDisable();
    }

    protected void OnDestroy()
    {
        OnDoDestroy();
    }

    protected virtual void OnDoAwake()
    {
    }

    protected virtual void OnDoEnable()
    {
    }

    protected virtual void OnDoDisable()
    {
    }

    protected virtual void OnDoDestroy()
    {
    }

    /// <summary>
    /// Called while the window is still hidden, before ReadyToShow.
    /// </summary>
    protected virtual void PrepareToShow(object uiData)
    {
    }

    /// <summary>
    /// Called just before the window shows; a window that sets Loading here stays hidden until it sets Ready.
    /// </summary>
    protected virtual void ReadyToShow(object uiData)
    {
    }

    /// <summary>
    /// Called after the window is hidden.
    /// </summary>
    protected virtual void AlreadyHide()
    {
    }

    internal IEnumerator ShowWindow(object uiData)
    {
        gameObject.SetActive(false);
        ChangeUIState(EUIState.Prepare);
        PrepareToShow(uiData);
        ReadyToShow(uiData);
        while (UIState == EUIState.Loading)
        {
            yield return null;
        }

        gameObject.SetActive(true);
        ChangeUIState(EUIState.Show);
    }

    internal void HideWindow()
    {
        gameObject.SetActive(false);
        ChangeUIState(EUIState.AlreadyHide);
        AlreadyHide();
    }
}
