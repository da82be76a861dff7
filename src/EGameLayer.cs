/// <summary>
/// The layers that bodies, effects, titles and windows are drawn on (Unity layer numbers).
/// </summary>
public enum EGameLayer
{
    Default = 0,
    UI = 5,
    Player_SceneBody = 8,
    Player_UIBody = 9,
    Player_Effect = 10,
    Player_Title = 11,
}
