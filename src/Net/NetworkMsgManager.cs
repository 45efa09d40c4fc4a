namespace Net
{
    /// <summary>
    /// Hands each reply on to the views through EventsMgr, under its action id, and keeps the
    /// reconnect state that NetManager reads.
    /// </summary>
    public class NetworkMsgManager : Util.Singleton<NetworkMsgManager>
    {
        /// <summary>
        /// True while a reconnect is under way; cleared when the connection opens, closes or drops.
        /// </summary>
        public bool m_IsReconnect = false;
        /// <summary>
        /// The loaded scene, set when a scene loads: MainMenu 0, MainGame 1.
        /// </summary>
        public int m_sceneInd = 0;

        /// <summary>
        /// Drops the pending state when the connection is closed or given up.
        /// </summary>
        public void clear()
        {
            m_IsReconnect = false;
        }

        /// <summary>
        /// Starts afresh when the connection opens.
        /// </summary>
        public void Reset()
        {
            m_IsReconnect = false;
        }

        /// <summary>
        /// Connects again to the same address.
        /// </summary>
        public void ReConnect()
        {
            m_IsReconnect = true;
            NetManager.Instance.ReConnect();
        }

        /// <summary>
        /// Dispatches the message to the listeners attached under the id.
        /// </summary>
        public void recMsg(int id, object msg)
        {
            Engine.EventsMgr.Instance.DispatchEvent(id.ToString(), msg);
        }
    }
}
