/// <summary>
/// Six HTTP verbs numbered 0 to 5; GET, 0, is the default.
/// </summary>
public enum HttpMethod
{
    GET = 0,
    DELETE = 1,
    HEAD = 2,
    POST = 3,
    PUT = 4,
    OPTIONS = 5,
}
