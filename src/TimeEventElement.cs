using System.Collections.Generic;

/// <summary>
/// An event due at a time in the match, with the handler it calls and the params pushed for it.
/// </summary>
public class TimeEventElement
{
    public float EventTime;
    public TimeEventHandler EventHandler;
    public List<object> EventParam = new List<object>();

    public TimeEventElement(float time, TimeEventHandler cb)
    {
        EventTime = time;
        EventHandler = cb;
    }

    public void PushParam(object param)
    {
        EventParam.Add(param);
    }
}
