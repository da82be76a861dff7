/*
 * Session messaging contract: send a ProtoBody or a Protocol to a session id, read a message
 * together with its session id, connect to an IPEndPoint, and disconnect one session.
 */
using Protocols;

using System.Net;

namespace Network
{
    public interface ISessionManager
    {
        int SendMessage(uint sessionId, ProtoBody body);
        int SendMessage(uint sessionId, Protocol proto);

        Protocol GetMessage(out uint sessionId);

        void Connect(IPEndPoint endpoint);

        void Disconnect(uint sessionId);
    }
}
