/// <summary>
/// Parameterless void callback with the same signature as PCallback, but a distinct delegate type
/// that can't be implicitly converted to it.
/// </summary>
public delegate void TweenFinishCB();
