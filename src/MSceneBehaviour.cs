using System.Collections;
using UnityEngine;

/// <summary>
/// The behaviour on the current scene's root object.
/// </summary>
public class MSceneBehaviour : MonoBehaviour
{
    private static MSceneBehaviour s_Current;

    [SerializeField] private Camera m_SceneCamera;
    /// <summary>
    /// Optional: scenes without camera moves have none.
    /// </summary>
    [SerializeField] private SceneCameraControl m_SceneCameraCtrl;
    /// <summary>
    /// A guild boss stage's stand points: the dancer's, then the boss's.
    /// </summary>
    [SerializeField] private Transform[] m_GuildBossStagePoints;

    /// <summary>
    /// The loaded scene's behaviour, null when no scene is loaded.
    /// </summary>
    public static MSceneBehaviour Current
    {
        get { return s_Current; }
    }

    public SceneCameraControl SceneCameraCtrl
    {
        get { return m_SceneCameraCtrl; }
    }

    protected void Awake()
    {
        s_Current = this;
    }

    protected void OnDestroy()
    {
        if (s_Current == this)
        {
            s_Current = null;
        }
    }

    /// <summary>
    /// Adds the layers to the scene camera's culling mask, or takes them out.
    /// </summary>
    public void ChangeCameraMask(EGameLayer[] layers, bool show)
    {
        for (int i = 0; i < layers.Length; i++)
        {
            int mask = 1 << (int)layers[i];
            m_SceneCamera.cullingMask = show ? (m_SceneCamera.cullingMask | mask) : (m_SceneCamera.cullingMask & ~mask);
        }
    }

    /// <summary>
    /// Hides the scene's own objects (the Default layer), leaving the players.
    /// </summary>
    public void EmptyScene(bool isEmpty)
    {
        ChangeCameraMask(new[] { EGameLayer.Default }, !isEmpty);
    }

    public void FixCamera(bool isFix)
    {
        if (m_SceneCameraCtrl != null)
        {
            m_SceneCameraCtrl.ChangeState(isFix ? ESceneCameraState.Fixed : ESceneCameraState.Random, m_SceneCameraCtrl.PlayerCount);
        }
    }

    public void OnBeginShowTime()
    {
        if (m_SceneCameraCtrl != null)
        {
            m_SceneCameraCtrl.ChangeState(ESceneCameraState.ShowTime, m_SceneCameraCtrl.PlayerCount);
        }
    }

    public void OnEndShowTime()
    {
        if (m_SceneCameraCtrl != null)
        {
            m_SceneCameraCtrl.ChangeState(ESceneCameraState.Random, m_SceneCameraCtrl.PlayerCount);
        }
    }

    /// <summary>
    /// The dancer and the boss take their stand points on the guild boss stage.
    /// </summary>
    public IEnumerator PlayerEnterGuildBossStage()
    {
        GamePlayer[] players = { GBossStageLogic.Instance.DancePlayer.Player, GBossStageLogic.Instance.BossPlayer };
        for (int i = 0; i < players.Length; i++)
        {
            players[i].transform.position = m_GuildBossStagePoints[i].position;
            players[i].transform.rotation = m_GuildBossStagePoints[i].rotation;
        }
        yield return null;
    }
}
