using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Protocols;

namespace Network
{
    /// <summary>
    /// The client's TCP session: a receive thread queues whole messages, GetMessage hands them out on the main thread.
    /// </summary>
    public class SessionManager : ISessionManager
    {
        TcpClient m_Client;
        NetworkStream m_Stream;
        uint m_SessionId;
        Queue<Protocol> m_Received = new Queue<Protocol>();

        /// <summary>
        /// Returns 0 when the frame was written, -1 when no session is open.
        /// </summary>
        public int SendMessage(uint sessionId, ProtoBody body)
        {
            return SendMessage(sessionId, new Protocol(body));
        }

        public int SendMessage(uint sessionId, Protocol proto)
        {
            NetworkStream stream = m_Stream;

            if (stream == null || sessionId != m_SessionId)
            {
                return -1;
            }

            byte[] frame = proto.Encode();
            stream.Write(frame, 0, frame.Length);
            return 0;
        }

        /// <summary>
        /// Null when nothing is queued.
        /// </summary>
        public Protocol GetMessage(out uint sessionId)
        {
            sessionId = m_SessionId;

            lock (m_Received)
            {
                return m_Received.Count > 0 ? m_Received.Dequeue() : null;
            }
        }

        public void Connect(IPEndPoint endpoint)
        {
            m_Client = new TcpClient();
            m_Client.Connect(endpoint);
            m_Stream = m_Client.GetStream();
            m_SessionId++;

            lock (m_Received)
            {
                // A new session starts with nothing queued from the last one.
                m_Received.Clear();
            }

            var receiveThread = new Thread(Receive);
            receiveThread.IsBackground = true;
            receiveThread.Start(m_Stream);
        }

        public void Disconnect(uint sessionId)
        {
            if (m_Client != null && sessionId == m_SessionId)
            {
                m_Client.Close();
                m_Client = null;
                m_Stream = null;
            }
        }

        public uint SessionId
        {
            get { return m_SessionId; }
        }

        public bool IsConnected
        {
            get { return m_Stream != null; }
        }

        void Receive(object stream)
        {
            try
            {
                Protocol proto;

                while ((proto = Protocol.Read((Stream)stream)) != null)
                {
                    lock (m_Received)
                    {
                        m_Received.Enqueue(proto);
                    }
                }
            }
            catch (IOException)
            {
                // The session was closed.
            }
            catch (System.ObjectDisposedException)
            {
            }

            // The line is gone: the session is closed, unless a new one has started since.
            lock (m_Received)
            {
                if (m_Stream == stream)
                {
                    m_Stream = null;
                }
            }
        }
    }
}
