/*
 * Builds a player as one GameObject that carries its attribute, pivot, body and animation
 * components plus a plain fitting object, and keeps the main role in a static. CreatePlayer sets
 * up only the logic side. CreateBody must then run as a coroutine to build the clothed body on a
 * layer, and BodyReady turns true only when it ends. CreateUICamera adds a child orthographic
 * camera that renders just the Player_UIBody layer into a new texture.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A player in the world: its attributes, body, fitting and animation.
/// </summary>
public class GamePlayer : MonoBehaviour
{
    //主角
    private static GamePlayer s_MainPlayer = null;
    public static GamePlayer MainPlayer
    {
        get { return s_MainPlayer; }
    }

    private bool m_bMainRole = false;
    public bool IsMainRole
    {
        get { return m_bMainRole; }
    }

    private PlayerAttr m_PlayerAttr = null;
    public PlayerAttr PlayerAttr
    {
        get { return m_PlayerAttr; }
    }

    private PlayerPivot m_RolePivot = null;
    public PlayerPivot RolePivot
    {
        get { return m_RolePivot; }
    }

    private PlayerFitting m_RoleFitting = null;
    public PlayerFitting RoleFitting
    {
        get { return m_RoleFitting; }
    }

    private PlayerBody m_RoleBody = null;
    public PlayerBody RoleBody
    {
        get { return m_RoleBody; }
    }

    private PlayerAni m_RoleAni = null;
    public PlayerAni RoleAni
    {
        get { return m_RoleAni; }
    }

    //身体是否已创建
    private bool m_bBodyReady = false;
    public bool BodyReady
    {
        get { return m_bBodyReady; }
    }

    //拍摄UI模型的相机
    private Camera m_UICamera = null;

    /// <summary>
    /// 创建角色(逻辑数据，穿戴取自属性)，身体由CreateBody创建
    /// </summary>
    public static GamePlayer CreatePlayer(PlayerAttrData attrData, bool bMainRole)
    {
        GameObject playerObj = new GameObject("Player_" + attrData.RoleId);
        GamePlayer player = playerObj.AddComponent<GamePlayer>();
        player.m_bMainRole = bMainRole;

        player.m_PlayerAttr = playerObj.AddComponent<PlayerAttr>();
        player.m_PlayerAttr.AttrData = attrData;
        player.m_RolePivot = playerObj.AddComponent<PlayerPivot>();
        //身体在属性之后添加，它的Awake读取性别
        player.m_RoleBody = playerObj.AddComponent<PlayerBody>();
        player.m_RoleAni = playerObj.AddComponent<PlayerAni>();

        // The fitting is made last, once every component is in place, since it is built from the
        // player itself.
        player.m_RoleFitting = new PlayerFitting(player);
        player.m_RoleFitting.InitClothInfo();

        if (bMainRole)
        {
            // A later main-role call replaces the static.
            s_MainPlayer = player;
        }

        return player;
    }

    public static void DestoryPlayer(GamePlayer player)
    {
        if (player != null)
        {
            Destroy(player.gameObject);
        }
    }

    /// <summary>
    /// 在该层上按穿戴信息创建身体
    /// </summary>
    public IEnumerator CreateBody(EGameLayer eBodyLayer)
    {
        m_RoleBody.ChangeBodyLayer(eBodyLayer);

        // The inner enumerator is stepped by hand, one frame per step, so BodyReady turns true
        // only after every step has run.
        IEnumerator itor = m_RoleFitting.InitClothBody();
        while (itor.MoveNext())
        {
            yield return null;
        }

        m_bBodyReady = true;
    }

    /// <summary>
    /// 创建拍摄UI模型的相机：正交拍摄两点之间的区域，渲染到viewSize大小的贴图
    /// </summary>
    public Camera CreateUICamera(Vector3 topLeftWorldPos, Vector3 bottomRightWorldPos, Vector2 viewSize)
    {
        // Only one UI camera is kept, so an earlier one is destroyed first.
        DestroyUICamera();

        GameObject cameraObj = new GameObject("UICamera");
        cameraObj.transform.SetParent(transform);
        // The camera sits at the midpoint of the two corners, pulled back 10 units on z to face
        // them: corners (-1,2,0) and (1,0,0) give (0,1,-10).
        cameraObj.transform.position = 0.5f * (topLeftWorldPos + bottomRightWorldPos) - new Vector3(0, 0, 10);

        m_UICamera = cameraObj.AddComponent<Camera>();
        m_UICamera.orthographic = true;
        // Half the height between the corners: the same example gives 1, so the view covers y 0 to
        // 2, and its width follows the texture's aspect.
        m_UICamera.orthographicSize = 0.5f * (topLeftWorldPos.y - bottomRightWorldPos.y);
        m_UICamera.cullingMask = 1 << (int)EGameLayer.Player_UIBody;
        m_UICamera.targetTexture = new RenderTexture((int)viewSize.x, (int)viewSize.y, 24);

        return m_UICamera;
    }

    public void DestroyUICamera()
    {
        if (m_UICamera != null)
        {
            Destroy(m_UICamera.gameObject);
            m_UICamera = null;
        }
    }
}
