/*
 * Routes named events to listeners through one static table that maps an event name to a combined
 * delegate, shared by the plain Messenger and every Messenger<T>. AddListener and RemoveListener
 * add a handler to, or strip it from, the delegate under its name. Broadcast fetches that delegate
 * through GetDelegate and invokes it cast to its own class's callback type. Because the table is
 * shared, each event name must keep one callback type: mixing types under a name fails when the
 * delegates are combined or cast.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Named events: one table of listeners by event name, shared by every payload type.
/// </summary>
public static class Messenger
{
    internal static Dictionary<string, Delegate> s_EventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, PCallback handler)
    {
        AddDelegate(eventType, handler);
    }

    public static void RemoveListener(string eventType, PCallback handler)
    {
        RemoveDelegate(eventType, handler);
    }

    public static void Broadcast(string eventType, MessengerMode mode)
    {
        Delegate d = GetDelegate(eventType, mode);

        if (d != null)
        {
            ((PCallback)d)();
        }
    }

    internal static void AddDelegate(string eventType, Delegate handler)
    {
        Delegate d;
        s_EventTable.TryGetValue(eventType, out d);
        // With no entry yet, d is null and Combine returns the handler alone; adding the same
        // handler twice keeps both copies, so it runs twice per broadcast.
        s_EventTable[eventType] = Delegate.Combine(d, handler);
    }

    internal static void RemoveDelegate(string eventType, Delegate handler)
    {
        Delegate d;

        if (s_EventTable.TryGetValue(eventType, out d))
        {
            d = Delegate.Remove(d, handler);

            // Dropping the key once the last handler is gone lets GetDelegate report that nobody
            // listens.
            if (d == null)
            {
                s_EventTable.Remove(eventType);
            }
            else
            {
                s_EventTable[eventType] = d;
            }
        }
    }

    /// <summary>
    /// Null when nobody listens, which REQUIRE_LISTENER refuses.
    /// </summary>
    internal static Delegate GetDelegate(string eventType, MessengerMode mode)
    {
        Delegate d;
        s_EventTable.TryGetValue(eventType, out d);

        // Under any other mode a missing listener just yields null, and Broadcast then does
        // nothing.
        if (d == null && mode == MessengerMode.REQUIRE_LISTENER)
        {
            throw new InvalidOperationException("Broadcasting " + eventType + " but nobody listens.");
        }

        return d;
    }
}

/// <summary>
/// Named events with one payload, in the same table as Messenger's.
/// </summary>
public static class Messenger<T>
{
    public static void AddListener(string eventType, PCallback<T> handler)
    {
        Messenger.AddDelegate(eventType, handler);
    }

    public static void RemoveListener(string eventType, PCallback<T> handler)
    {
        Messenger.RemoveDelegate(eventType, handler);
    }

    public static void Broadcast(string eventType, T arg, MessengerMode mode)
    {
        Delegate d = Messenger.GetDelegate(eventType, mode);

        if (d != null)
        {
            ((PCallback<T>)d)(arg);
        }
    }
}
