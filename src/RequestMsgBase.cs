/// <summary>
/// Data for one outgoing request. NetManager sends type 0 over HTTP with string data, and type 1
/// over TCP with a registered protobuf object.
/// </summary>
public class RequestMsgBase
{
    protected int m_Type;//包类型  Tcp or Http
    protected int m_ActionId;//协议ID
    protected object m_Data;//数据内容
    /// <summary>
    /// 构建一个请求的消息基类
    /// </summary>
    public RequestMsgBase()
    {
        // Defaults to HTTP with action 0 and null data.
        m_Type = 0;
        m_ActionId = 0;
        m_Data = null;
    }
    /// <summary>
    /// 设置请求的类型
    /// </summary>
    /// <param name="type"></param>
    public void setType(int type)
    {
        m_Type = type;
    }
    /// <summary>
    /// 返回包类型
    /// </summary>
    /// <returns></returns>
    public int getType()
    {
        return m_Type;
    }
    /// <summary>
    /// 设置协议ID
    /// </summary>
    /// <param name="id"></param>
    public void setActionId(int id)
    {
        m_ActionId = id;
    }
    /// <summary>
    /// 返回协议ID
    /// </summary>
    /// <returns></returns>
    public int getActionId()
    {
        return m_ActionId;
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public void setData(object data)
    {
        m_Data = data;
    }
    /// <summary>
    /// 获取数据
    /// </summary>
    /// <returns></returns>
    public virtual object getData()
    {
        return m_Data;
    }
}
