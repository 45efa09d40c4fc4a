/*
 * Sends requests over HTTP or TCP, hands replies to NetworkMsgManager, and decides what to do
 * after a disconnect. SendMessage picks the transport from the request type. TCP objects are
 * framed around a protobuf payload, and HTTP strings go out through a new HttpClient per request.
 * Replies come back through DispatchTcpProto or DispatchHttpProto and end in
 * NetworkMsgManager.recMsg. OnDisConnect only sets m_isNeedConnect, and the next OnUpdate call
 * made while still disconnected acts on it.
 */
using System;
using System.IO;
using ProtoBuf;
using UnityEngine;
using ProtoBuf.Meta;
using Proto;

namespace Net
{
    public class NetManager : Util.Singleton<NetManager>
    {

        #region 断线重连
        private int m_connectNum;
        /// <summary>
        /// When true, a lost connection ends in a cleared state and a tip dialog instead of a
        /// reconnect.
        /// </summary>
        public bool m_isBackLogin = false; //网络异常是否跳登录
        /// <summary>
        /// Set by OnDisConnect and reset by OnUpdate on its first disconnected call, so one
        /// disconnect leads to one recovery step.
        /// </summary>
        public bool m_isNeedConnect = false;//是否要重连
        #endregion

        private int m_MsgId;
        private string m_Sid = string.Empty;
        private string m_Uid = string.Empty;
        private string m_Sign = string.Empty;

        /// <summary>
        /// Tcp客户端
        /// </summary>
        private SocketClient _socketClient;
        /// <summary>
        /// Created on first access, so every call here shares one SocketClient.
        /// </summary>
        private SocketClient socketClient
        {
            get
            {
                if (_socketClient == null)
                {
                    _socketClient = new SocketClient();
                }
                return _socketClient;
            }
        }

        /// <summary>
        /// 初始化Tcp客户端
        /// </summary>
        public void Init()
        {
            socketClient.Init();
        }
        public void SendConnect()
        {
            socketClient.SendConnect();
        }

        public void SendClose()
        {
            socketClient.SendClose();
            NetworkMsgManager.Instance.clear();
        }

        public bool IsConnected()
        {
            return socketClient.IsConnected();
        }
        /// <summary>
        /// 关闭Tcp客户端
        /// </summary>
        public void OnRemove()
        {
            socketClient.OnRemove();
        }

        private void SendTcpMessage(ByteBuffer buffer)
        {
            socketClient.SendMessage(buffer);
        }

        public void SendMessage(RequestMsgBase msgBase)
        {
            // Type 0 means HTTP and type 1 means TCP; any other value is dropped without a log.
            if (msgBase.getType() == 0)//Http
            {
                SendHttpMessage(msgBase);
            }
            else if (msgBase.getType() == 1)//Tcp
            {
                SendTcpMessage(msgBase.getData());
            }
        }
        private void SendHttpMessage(RequestMsgBase msgBase)
        {
            string strUrl = "http://192.168.1.254:8080/client/request";
            // TryGetValue overwrites the initial value, so only action ids listed in
            // HttpUrlConst.Web_Urls are sent; any other id is dropped silently.
            if (HttpUrlConst.Web_Urls.TryGetValue(msgBase.getActionId(), out strUrl))
            {
                HttpClient httpClient = new HttpClient();
                httpClient.Init(strUrl, (string)msgBase.getData(), msgBase.getActionId());
            }
        }

        private void SendTcpMessage(object obj)
        {
            // Only types registered for sending in ProtoDic can be framed.
            if (!ProtoDic.ContainSendProtoType(obj.GetType()))
            {
                Debug.LogError("不存协议类型");
                return;
            }
            #region 写入 协议号 和 协议
            ByteBuffer buffer = new ByteBuffer();//申请内存
            int id = ProtoDic.GetProtoIdBySendProtoType(obj.GetType());
            ushort protoId = (ushort)id;
            // The frame starts with a zero byte, a zero int and the proto id as a ushort, then the
            // payload; an id of 70000 would go out as 4464.
            buffer.WriteByte(0);
            buffer.WriteInt(0);
            buffer.WriteShort(protoId);

            MemoryStream msOne = new MemoryStream();//创建ios流
            // protobuf-net writes the message into a MemoryStream, and its bytes follow the
            // header.
            Serializer.Serialize(msOne, obj); //协议->msOne 流（Serializer这个是ProtoBuf中的） 
            byte[] btArray = msOne.ToArray();  //流->btyZore 字节数组(MemoryStream继承Stream)   
            buffer.WriteBytes(btArray);//字节数组->协议
            #endregion
            SendTcpMessage(buffer);
        }
        /// <summary>
        /// 连接回调
        /// </summary>
        public void OnConnect()
        {
            Debug.Log("======连接========");
            NetworkMsgManager.Instance.Reset();


        }
        /// <summary>
        /// 断开回调
        /// </summary>
        public void OnDisConnect()
        {
            Debug.LogError("======断开连接========");

            NetworkMsgManager.Instance.m_IsReconnect = false;
            m_isNeedConnect = true;
        }

        public void ReConnect()
        {
            Debug.Log("======断开连接========");
            DoReconnect();
        }

        void DoReconnect()
        {
            socketClient.SendConnect();
        }
        /// <summary>
        /// tcp消息回调
        /// </summary>
        public void DispatchTcpProto(int protoId, int length, ByteBuffer buff)
        {
            if (!ProtoDic.ContainRecProtoId(protoId))
            {
                Debug.LogError("未知协议号");
                return;
            }
            // m_receiveNum counts every message with a known id, including ones that then fail to
            // parse.
            Debug.Log("接收协议号:" + protoId + "num:" + m_receiveNum++);
            try
            {
                Type protoType = ProtoDic.GetProtoTypeByRecProtoId(protoId);
                // Reads exactly length bytes from buff and parses them as the registered type; any
                // failure is caught and only logged.
                object protoMsg = Serializer.Deserialize(protoType, new MemoryStream(buff.ReadBytes(length)));
                NetworkMsgManager.Instance.recMsg(protoId, protoMsg);
            }
            catch (Exception)
            {
                Debug.Log("接收协议号:" + protoId + "error");
            }
        }
        /// <summary>
        /// HTTP replies skip ProtoDic and pass the raw data string on, with the action id used as
        /// the protocol id.
        /// </summary>
        public void DispatchHttpProto(int protoId,string buff)
        {
            NetworkMsgManager.Instance.recMsg(protoId, buff);
        }
        int m_receiveNum = 0;

        public void OnUpdate()
        {
            if (!socketClient.IsConnected() && m_isNeedConnect)
            {
                m_isNeedConnect = false;
                // Scene index 0 is treated like m_isBackLogin: there is no reconnect, only a
                // cleared state and a tip dialog whose callbacks do nothing.
                if (m_isBackLogin || NetworkMsgManager.Instance.m_sceneInd == 0)
                {
                    NetworkMsgManager.Instance.clear();
                    ControlsBase<PopDialogControl>.Instance.popTipsDialog("网络不稳定，请检查网络！",
                        () =>
                        {
                        },
                        () =>
                        {
                        });
                }
                else
                {
                    NetworkMsgManager.Instance.ReConnect();
                }

            }
        }

        private static PopDialogControl.Callback cr;
        private static PopDialogControl.Callback cs;
    }
}
