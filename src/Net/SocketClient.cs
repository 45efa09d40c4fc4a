using System;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace Net
{
    /// <summary>
    /// The TCP connection to the game server. Each frame on the wire is a big-endian int length,
    /// then that many bytes. Connecting and reading run on a background thread; what NetManager
    /// is told (OnConnect, DispatchTcpProto, OnDisConnect) runs on the main thread.
    /// </summary>
    public class SocketClient
    {
        private string m_Address;
        private int m_Port;
        /// <summary>
        /// The open connection, or null; a thread whose client is no longer this one was closed
        /// on purpose and reports nothing.
        /// </summary>
        private TcpClient m_Client;
        private readonly object m_Lock = new object();
        private readonly object m_SendLock = new object();

        /// <summary>
        /// Takes the server's address and port from AppConst.
        /// </summary>
        public void Init()
        {
            m_Address = AppConst.SocketAddress;
            m_Port = AppConst.SocketPort;
        }

        /// <summary>
        /// Closes any open connection and connects anew; OnConnect follows on success.
        /// </summary>
        public void SendConnect()
        {
            if (m_Address == null)
            {
                Debug.LogError("SocketClient: Init was not called");
                return;
            }
            SendClose();
            TcpClient client = new TcpClient();
            lock (m_Lock)
            {
                m_Client = client;
            }
            string address = m_Address;
            int port = m_Port;
            Thread thread = new Thread(() => Run(client, address, port));
            thread.IsBackground = true;
            thread.Start();
        }

        public bool IsConnected()
        {
            lock (m_Lock)
            {
                return m_Client != null && m_Client.Connected;
            }
        }

        /// <summary>
        /// Sends the buffer's bytes as one frame; nothing is sent while disconnected.
        /// </summary>
        public void SendMessage(ByteBuffer buffer)
        {
            byte[] body = buffer.ToBytes();
            ByteBuffer frame = new ByteBuffer();
            frame.WriteInt(body.Length);
            frame.WriteBytes(body);
            byte[] bytes = frame.ToBytes();
            TcpClient client;
            lock (m_Lock)
            {
                client = m_Client;
            }
            if (client == null || !client.Connected)
            {
                Debug.LogError("SocketClient: not connected");
                return;
            }
            try
            {
                // One frame at a time, outside m_Lock so that SendClose can end a blocked write.
                lock (m_SendLock)
                {
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("SocketClient: send failed: " + e.Message);
            }
        }

        /// <summary>
        /// Closes the connection; a close asked for here is not reported as a disconnect.
        /// </summary>
        public void SendClose()
        {
            TcpClient client;
            lock (m_Lock)
            {
                client = m_Client;
                m_Client = null;
            }
            if (client != null)
            {
                client.Close();
            }
        }

        /// <summary>
        /// Closes the connection and forgets the address.
        /// </summary>
        public void OnRemove()
        {
            SendClose();
            m_Address = null;
        }

        /// <summary>
        /// Connects, then reads frames until the connection ends.
        /// </summary>
        private void Run(TcpClient client, string address, int port)
        {
            try
            {
                client.Connect(address, port);
            }
            catch (Exception e)
            {
                Debug.LogError("SocketClient: connect failed: " + e.Message);
                Release(client);
                return;
            }
            Host.Post(() =>
            {
                if (IsCurrent(client))
                {
                    NetManager.Instance.OnConnect();
                }
            });
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[4];
                while (true)
                {
                    stream.ReadExactly(head, 0, 4);
                    int length = new ByteBuffer(head).ReadInt();
                    byte[] data = new byte[length];
                    stream.ReadExactly(data, 0, length);
                    Receive(data);
                }
            }
            catch (Exception)
            {
                // The server closed the connection, it broke, or SendClose closed it.
            }
            if (Release(client))
            {
                Host.Post(() => NetManager.Instance.OnDisConnect());
            }
        }

        /// <summary>
        /// Reads the layout NetManager writes (byte 0, int 0, ushort protocol id, body) and
        /// dispatches it on the main thread with the buffer positioned at the body.
        /// </summary>
        private void Receive(byte[] data)
        {
            if (data.Length < 7)
            {
                Debug.LogError("SocketClient: short frame of " + data.Length + " bytes");
                return;
            }
            ByteBuffer buffer = new ByteBuffer(data);
            buffer.ReadByte();
            buffer.ReadInt();
            int protoId = buffer.ReadShort();
            int length = data.Length - 7;
            Host.Post(() => NetManager.Instance.DispatchTcpProto(protoId, length, buffer));
        }

        private bool IsCurrent(TcpClient client)
        {
            lock (m_Lock)
            {
                return m_Client == client;
            }
        }

        /// <summary>
        /// Closes the client; true when it was still the open connection, so its end is news.
        /// </summary>
        private bool Release(TcpClient client)
        {
            bool current;
            lock (m_Lock)
            {
                current = m_Client == client;
                if (current)
                {
                    m_Client = null;
                }
            }
            client.Close();
            return current;
        }
    }
}
