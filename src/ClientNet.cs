/// <summary>
/// ClientNet.
/// </summary>
public static class ClientNet
{
}
