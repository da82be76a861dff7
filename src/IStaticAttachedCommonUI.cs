/*
 * Contract for UI objects that attach under a Unity Transform, then show, hide and free
 * themselves.
 */
using UnityEngine;

public interface IStaticAttachedCommonUI
{
    void AttachTo(Transform parentTran, bool top = false);
    void ShowUI(Transform parentTran = null, object uiData = null, bool top = false);
    void HideUI();
    void Free();
}
