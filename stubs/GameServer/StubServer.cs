// Stand-in for the game server: HTTP and TCP on 127.0.0.1. Each HTTP POST (the JSON request head
// HttpClient sends) is answered with a reply built from it: result 0, the same msgId and actionId,
// the request's data. Each TCP frame (a big-endian int length, then that many bytes) is sent
// back as it came. Started by tests, or by hand: dotnet run stubs/GameServer/Serve.cs
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public class StubServer
    {
        private HttpListener m_Http;
        private TcpListener m_Tcp;
        private readonly List<TcpClient> m_Clients = new List<TcpClient>();
        private readonly List<string> m_Requests = new List<string>();
        private readonly HashSet<int> m_FailActions = new HashSet<int>();

        /// <summary>
        /// The URL to point HttpUrlConst.Web_Urls at.
        /// </summary>
        public string Url { get; private set; }

        public int TcpPort { get; private set; }

        /// <summary>
        /// The HTTP request bodies received so far.
        /// </summary>
        public string[] Requests
        {
            get
            {
                lock (m_Requests)
                {
                    return m_Requests.ToArray();
                }
            }
        }

        /// <summary>
        /// Listens on 127.0.0.1; a port of 0 takes a free one.
        /// </summary>
        public void Start(int httpPort, int tcpPort)
        {
            m_Tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            m_Tcp.Start();
            TcpPort = ((IPEndPoint)m_Tcp.LocalEndpoint).Port;
            if (httpPort == 0)
            {
                // HttpListener cannot take port 0, so ask the system for a free port first.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                httpPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            m_Http = new HttpListener();
            m_Http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            m_Http.Start();
            Url = "http://127.0.0.1:" + httpPort + "/client/request";
            StartThread(ServeHttp);
            StartThread(AcceptTcp);
        }

        public void Stop()
        {
            m_Http.Close();
            m_Tcp.Stop();
            DropConnections();
        }

        /// <summary>
        /// From now on, requests with this action id are answered with result 1.
        /// </summary>
        public void FailAction(int actionId)
        {
            lock (m_FailActions)
            {
                m_FailActions.Add(actionId);
            }
        }

        /// <summary>
        /// Closes every open TCP connection from the server's side.
        /// </summary>
        public void DropConnections()
        {
            lock (m_Clients)
            {
                foreach (TcpClient client in m_Clients)
                {
                    client.Close();
                }
                m_Clients.Clear();
            }
        }

        private static void StartThread(ThreadStart run)
        {
            Thread thread = new Thread(run);
            thread.IsBackground = true;
            thread.Start();
        }

        private void ServeHttp()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (m_Requests)
                {
                    m_Requests.Add(body);
                }
                byte[] answer;
                try
                {
                    answer = Encoding.UTF8.GetBytes(Reply(body));
                    context.Response.ContentType = "application/json";
                }
                catch (Exception)
                {
                    context.Response.StatusCode = 400;
                    answer = new byte[0];
                }
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private string Reply(string body)
        {
            JsonData request = JsonMapper.ToObject(body);
            int actionId = (int)request["actionId"];
            bool fail;
            lock (m_FailActions)
            {
                fail = m_FailActions.Contains(actionId);
            }
            JsonData reply = new JsonData();
            reply["result"] = fail ? 1 : 0;
            reply["msgId"] = (int)request["msgId"];
            reply["actionId"] = actionId;
            reply["data"] = request["data"];
            reply["errMsg"] = string.Empty;
            reply["sign"] = string.Empty;
            return reply.ToJson();
        }

        private void AcceptTcp()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (m_Clients)
                {
                    m_Clients.Add(client);
                }
                StartThread(() => Echo(client));
            }
        }

        /// <summary>
        /// Sends each frame back as it came, until the connection ends.
        /// </summary>
        private void Echo(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[4];
                while (true)
                {
                    stream.ReadExactly(head, 0, 4);
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    byte[] data = new byte[length];
                    stream.ReadExactly(data, 0, length);
                    stream.Write(head, 0, 4);
                    stream.Write(data, 0, length);
                }
            }
            catch (Exception)
            {
            }
            lock (m_Clients)
            {
                m_Clients.Remove(client);
            }
            client.Close();
        }
    }
}
