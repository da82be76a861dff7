using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A note pressed twice: the first press opens its extra circle, the second is judged.
/// </summary>
public class OsuElemMultiClick : OsuMatchElement
{
    [SerializeField]
    private GameObject m_ExtraCircle;

    public override void ReinitOsuElement(OsuMatchOperator osuOperator)
    {
        base.ReinitOsuElement(osuOperator);
        m_ExtraCircle.SetActive(false);
    }

    public void EnableExtraCircle()
    {
        m_ExtraCircle.SetActive(true);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (!m_bOpen)
            return;

        if (m_ExtraCircle.activeSelf)
            PressBeat();
        else
            EnableExtraCircle();
    }
}
