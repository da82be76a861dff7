// Stands in for the game's server: one connected client.
using System.IO;
using System.Net.Sockets;
using Protocols;

/// <summary>
/// One client connection of the server stand-in.
/// </summary>
public class ServerSession
{
    TcpClient m_Client;

    public ServerSession(TcpClient client)
    {
        m_Client = client;
        Stream = client.GetStream();
    }

    public NetworkStream Stream { get; private set; }

    /// <summary>
    /// A client that has gone gets nothing; its receive loop ends and drops the session.
    /// </summary>
    public void Send(ProtoBody body)
    {
        byte[] frame = new Protocol(body).Encode();

        lock (this)
        {
            try
            {
                Stream.Write(frame, 0, frame.Length);
            }
            catch (IOException)
            {
            }
        }
    }

    public void Close()
    {
        m_Client.Close();
    }
}
