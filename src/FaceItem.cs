using Protocols;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's head picture: the face of the player's sex.
/// </summary>
public class FaceItem : MonoBehaviour
{
    [SerializeField]
    private Image m_FaceImage;

    public void InitImageItem(ulong roleId, ESex sex)
    {
        m_FaceImage.sprite = Resources.Load<Sprite>("CommonUI/Face_" + sex);
    }

    public void RelaseImage()
    {
        m_FaceImage.sprite = null;
    }
}
