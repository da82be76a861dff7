/// <summary>
/// The events between logic and UI (L2U) and between UI parts (U2U); both go through Messenger's one table.
/// </summary>
public static class EventManager
{
    /// <summary>
    /// The L2U and U2U methods call the same Messenger methods, so a listener added as one kind
    /// also hears broadcasts of the other kind under the same name.
    /// </summary>
    public static void AddL2UEventListener(string eventName, PCallback handler)
    {
        Messenger.AddListener(eventName, handler);
    }

    public static void AddL2UEventListener<T>(string eventName, PCallback<T> handler)
    {
        Messenger<T>.AddListener(eventName, handler);
    }

    public static void RemoveL2UEventListener(string eventName, PCallback handler)
    {
        Messenger.RemoveListener(eventName, handler);
    }

    public static void RemoveL2UEventListener<T>(string eventName, PCallback<T> handler)
    {
        Messenger<T>.RemoveListener(eventName, handler);
    }

    /// <summary>
    /// There is no generic U2U add or remove here, so listeners for BroadcastU2UEvent&lt;T&gt; are
    /// added with AddL2UEventListener&lt;T&gt;, which calls the same Messenger&lt;T&gt;.
    /// </summary>
    public static void AddU2UEventListener(string eventName, PCallback handler)
    {
        Messenger.AddListener(eventName, handler);
    }

    public static void RemoveU2UEventListener(string eventName, PCallback handler)
    {
        Messenger.RemoveListener(eventName, handler);
    }

    /// <summary>
    /// The default mode is DONT_REQUIRE_LISTENER, so broadcasting a name that has no listener
    /// passes that mode unless the caller chooses another.
    /// </summary>
    public static void BroadcastL2UEvent(string eventName, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
    {
        Messenger.Broadcast(eventName, mode);
    }

    public static void BroadcastL2UEvent<T>(string eventName, T arg, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
    {
        Messenger<T>.Broadcast(eventName, arg, mode);
    }

    public static void BroadcastU2UEvent(string eventName, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
    {
        Messenger.Broadcast(eventName, mode);
    }

    public static void BroadcastU2UEvent<T>(string eventName, T arg, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
    {
        Messenger<T>.Broadcast(eventName, arg, mode);
    }
}
