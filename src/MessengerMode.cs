/// <summary>
/// Two listener modes; DONT_REQUIRE_LISTENER, 0, is the default value.
/// </summary>
public enum MessengerMode
{
    DONT_REQUIRE_LISTENER = 0,
    REQUIRE_LISTENER = 1,
}
