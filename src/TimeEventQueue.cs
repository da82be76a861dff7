using System.Collections.Generic;

/// <summary>
/// Timed events kept in order of their time; events of equal time keep the order they came in.
/// </summary>
public class TimeEventQueue
{
    private List<TimeEventElement> m_Events = new List<TimeEventElement>();

    public void Enqueue(TimeEventElement timeEvent)
    {
        // Inserted after every event due at the same time or earlier.
        int index = m_Events.Count;
        while (index > 0 && m_Events[index - 1].EventTime > timeEvent.EventTime)
            --index;
        m_Events.Insert(index, timeEvent);
    }

    public void Clear()
    {
        m_Events.Clear();
    }

    /// <summary>
    /// The time of the first event, or -1 when the queue is empty. An event queued before 0 reads 0: it is due now.
    /// </summary>
    public float NextEventTime()
    {
        return m_Events.Count > 0 ? System.Math.Max(0f, m_Events[0].EventTime) : -1;
    }

    /// <summary>
    /// Takes out the first event; null when the queue is empty.
    /// </summary>
    public TimeEventElement Dequeue()
    {
        if (m_Events.Count == 0)
            return null;
        TimeEventElement timeEvent = m_Events[0];
        m_Events.RemoveAt(0);
        return timeEvent;
    }
}
