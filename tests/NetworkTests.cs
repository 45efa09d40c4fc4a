/*
 * Tests the client networking against a local stub server. HTTP messages are signed, posted, and
 * their replies raised as events named by action id. TCP frames go out both raw and over a live
 * socket, and a dropped connection either reconnects or shows a dialog, depending on the scene
 * index. xUnit builds a new instance per test, so each test gets its own server, a fresh game and
 * a removed network manager, and moves forward by stepping host frames until a condition holds.
 * The remaining tests fix the big-endian byte layout, the frame header, the MD5 sign format and
 * the float byte swap.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameServer;
using LitJson;
using Net;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>HTTP and TCP against the stand-in game server, and the byte rules under them.</summary>
    [Collection("Game")]
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// One stub server per test instance; the constructor starts it and Dispose stops it.
        /// </summary>
        private StubServer m_Server = new StubServer();

        public NetworkTests()
        {
            // Tears down any socket or state a previous test left on the singleton before the game
            // is reset.
            NetManager.Instance.OnRemove();
            Play.Fresh();
            // The URL and TCP port are read back from the server after it starts, so the action
            // URLs and socket settings below point at whatever it bound to.
            m_Server.Start(0, 0);
            // Only actions 1001 and 2001 get a URL; the tests rely on any other action id having
            // none.
            HttpUrlConst.Web_Urls[1001] = m_Server.Url;
            HttpUrlConst.Web_Urls[2001] = m_Server.Url;
            AppConst.SocketAddress = "127.0.0.1";
            AppConst.SocketPort = m_Server.TcpPort;
        }

        public void Dispose()
        {
            NetManager.Instance.OnRemove();
            m_Server.Stop();
        }

        /// <summary>Runs frames until done, for at most 10 s.</summary>
        private static bool Pump(Func<bool> done)
        {
            // Polls with 5 ms sleeps between frames, so a condition that never comes true fails
            // the test after about 10 seconds instead of hanging.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Host.Step();
                Thread.Sleep(5);
            }
            // Evaluated once more so the deadline and the condition coming true in the same pass
            // still count as success.
            return done();
        }

        private static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Host.Step();
                Thread.Sleep(5);
            }
        }

        private static RequestMsgBase Request(int type, int actionId, object data)
        {
            RequestMsgBase msg = new RequestMsgBase();
            msg.setType(type);
            msg.setActionId(actionId);
            msg.setData(data);
            return msg;
        }

        private static void Connect()
        {
            NetManager.Instance.Init();
            // Set before connecting so the wait below can tell that OnConnect has actually run;
            // checking IsConnected alone could return before that reset.
            NetworkMsgManager.Instance.m_IsReconnect = true;
            NetManager.Instance.SendConnect();
            // OnConnect resets NetworkMsgManager, which clears the flag.
            Assert.True(Pump(() => NetManager.Instance.IsConnected() && !NetworkMsgManager.Instance.m_IsReconnect));
        }

        [Fact]
        public void HttpRequestIsSignedPostedAndItsReplyDispatched()
        {
            object got = null;
            // The event name is the action id as a string, and the handler receives the reply's
            // data unchanged.
            Engine.EventsMgr.Instance.AttachEvent("1001", data => got = data);
            NetManager.Instance.SendMessage(Request(0, 1001, "{\"coin\":5}"));
            Assert.True(Pump(() => got != null));
            Assert.Equal("{\"coin\":5}", got);
            JsonData sent = JsonMapper.ToObject(m_Server.Requests.Single());
            Assert.Equal(1001, (int)sent["actionId"]);
            Assert.Equal("{\"coin\":5}", (string)sent["data"]);
            // The sign is the lowercase MD5 hex of the data string with the sign key appended.
            Assert.Equal(EncryptionAlgorithm.UserMd5("{\"coin\":5}YOUR_SIGN_KEY"), (string)sent["sign"]);
        }

        [Fact]
        public void UnknownActionSendsNothingAndFailedResultGoesNoFurther()
        {
            object got = null;
            bool failed = false;
            Engine.EventsMgr.Instance.AttachEvent("1001", data => got = data);
            Engine.EventsMgr.Instance.AttachEvent("2001", data => failed = true);
            m_Server.FailAction(2001);
            NetManager.Instance.SendMessage(Request(0, 9999, "{}"));
            NetManager.Instance.SendMessage(Request(0, 2001, "{}"));
            // Only one request arrives: 9999 has no URL and is never posted, while 2001 reaches
            // the server, which fails it.
            Assert.True(Pump(() => m_Server.Requests.Length == 1));
            NetManager.Instance.SendMessage(Request(0, 1001, "{}"));
            Assert.True(Pump(() => got != null));
            // Extra frames give a late 2001 dispatch time to show up before the test asserts it
            // never came.
            Frames(20);
            Assert.False(failed);
            Assert.Equal(2, m_Server.Requests.Length);
            Assert.DoesNotContain(m_Server.Requests, r => r.Contains("9999"));
        }

        [Fact]
        public void TcpConnectsEchoesAndReconnectsInGame()
        {
            Connect();
            StringWriter log = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(log);
            try
            {
                // Type 1 of an unregistered type is refused; a frame sent as is comes back.
                NetManager.Instance.SendMessage(Request(1, 3001, "not registered"));
                ByteBuffer buffer = new ByteBuffer();
                buffer.WriteByte(0);
                buffer.WriteInt(0);
                buffer.WriteShort(3001);
                buffer.WriteBytes(new byte[] { 1, 2, 3 });
                // Read by reflection so a raw frame can be sent past NetManager's type check.
                SocketClient client = (SocketClient)typeof(NetManager).GetField("_socketClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetManager.Instance);
                client.SendMessage(buffer);
                // The wait ends on the log line for the echoed frame's unknown id; the refusal of
                // the type-1 message is checked after the console is restored.
                Assert.True(Pump(() => log.ToString().Contains("未知协议号")));
            }
            finally
            {
                Console.SetOut(old);
            }
            Assert.Contains("不存协议类型", log.ToString());
            Assert.DoesNotContain("Exception", log.ToString());
            Assert.True(NetManager.Instance.IsConnected());

            // Scene index 1 is the in-game case, where a drop leads to a reconnect instead of a
            // dialog.
            NetworkMsgManager.Instance.m_sceneInd = 1;
            m_Server.DropConnections();
            Assert.True(Pump(() => NetManager.Instance.m_isNeedConnect));
            Assert.False(NetManager.Instance.IsConnected());
            // Acting on m_isNeedConnect is what starts the reconnect and sets m_IsReconnect.
            NetManager.Instance.OnUpdate();
            Assert.True(NetworkMsgManager.Instance.m_IsReconnect);
            Assert.True(Pump(() => NetManager.Instance.IsConnected() && !NetworkMsgManager.Instance.m_IsReconnect));

            // A close asked for is not a drop: nothing reconnects.
            NetManager.Instance.SendClose();
            Assert.False(NetManager.Instance.IsConnected());
            Frames(20);
            Assert.False(NetManager.Instance.m_isNeedConnect);
        }

        [Fact]
        public void TcpDropInMenuShowsTipsDialog()
        {
            // Scene index 0 is the menu case: the same drop shows the tips dialog instead of
            // reconnecting.
            NetworkMsgManager.Instance.m_sceneInd = 0;
            Connect();
            m_Server.DropConnections();
            Assert.True(Pump(() => NetManager.Instance.m_isNeedConnect));
            NetManager.Instance.OnUpdate();
            // One frame lets the dialog's text render before Show collects it.
            Host.Step();
            Assert.Contains("网络不稳定，请检查网络！", Play.Show());
            Frames(20);
            Assert.False(NetManager.Instance.IsConnected());

            Connect();
            NetManager.Instance.OnRemove();
            Assert.False(NetManager.Instance.IsConnected());
        }

        [Fact]
        public void ByteBufferRoundTripsBigEndian()
        {
            ByteBuffer w = new ByteBuffer();
            w.WriteByte(9);
            w.WriteInt(0x01020304);
            w.WriteInt(-2);
            w.WriteShort(0xA0B0);
            w.WriteBytes(new byte[] { 7, 8 });
            // Values are written high byte first: 0x01020304 gives 1,2,3,4 and -2 gives its
            // two's-complement FF FF FF FE.
            Assert.Equal(new byte[] { 9, 1, 2, 3, 4, 0xFF, 0xFF, 0xFF, 0xFE, 0xA0, 0xB0, 7, 8 }, w.ToBytes());
            ByteBuffer r = new ByteBuffer(w.ToBytes());
            Assert.Equal(9, r.ReadByte());
            Assert.Equal(0x01020304, r.ReadInt());
            Assert.Equal(-2, r.ReadInt());
            Assert.Equal(0xA0B0, r.ReadShort());
            Assert.Equal(new byte[] { 7, 8 }, r.ReadBytes(2));
        }

        [Fact]
        public void FrameLayoutIsZeroByteZeroIntIdThenBody()
        {
            // The order NetManager writes a TCP message in.
            ByteBuffer buffer = new ByteBuffer();
            buffer.WriteByte(0);
            buffer.WriteInt(0);
            buffer.WriteShort(1001);
            buffer.WriteBytes(new byte[] { 0x0A, 0x0B });
            // Layout: a 0 byte, a 4-byte 0 int, then 1001 as the short 0x03E9, then the body
            // bytes.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0x03, 0xE9, 0x0A, 0x0B }, buffer.ToBytes());
        }

        [Fact]
        public void SignIsLowercaseMd5Hex()
        {
            // These are the well-known MD5 digests of "abc" and of the empty string, in lowercase
            // hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EncryptionAlgorithm.UserMd5("abc"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", EncryptionAlgorithm.UserMd5(string.Empty));
        }

        [Fact]
        public void ConverterSwapsTheFloatsBytes()
        {
            float value = 1.5f;
            float swapped = Converter.GetBigEndian(value);
            byte[] expected = BitConverter.GetBytes(value);
            // On a little-endian host the expected bytes are the native ones reversed; on a
            // big-endian host they stay as they are.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(expected);
            }
            Assert.Equal(expected, BitConverter.GetBytes(swapped));
            // Swapping twice must give back the original value.
            Assert.Equal(value, Converter.GetBigEndian(swapped));
        }
    }
}
