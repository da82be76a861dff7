/// <summary>
/// Void callback signatures: press and release handlers taking an ELyricInputType, a handler for
/// one Protocols.Protocol message, generic PCallback forms with zero to three arguments, and
/// handlers taking a string or a TimeEventElement.
/// </summary>
public delegate void LyricPressDown(ELyricInputType eInputKey);

public delegate void LyricPressUp(ELyricInputType eInputKey);

public delegate void NetMsgProcesser(Protocols.Protocol netMsg);

public delegate void PCallback();

public delegate void PCallback<T>(T arg1);

public delegate void PCallback<T, U>(T arg1, U arg2);

public delegate void PCallback<T, U, V>(T arg1, U arg2, V arg3);

public delegate void PicAddEvent(string objectName);

public delegate void TimeEventHandler(TimeEventElement timeEventElem);
