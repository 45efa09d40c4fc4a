/// <summary>
/// Base for replies; setData discards its argument and getData returns null unless a subclass
/// overrides them.
/// </summary>
public class ResponseMsgBase
{
    protected int m_Type;//包类型  Tcp or Http
    protected int m_ActionId;//协议ID
    /// <summary>
    /// 构建一个响应的消息基类
    /// </summary>
    public ResponseMsgBase()
    {
        // Defaults to type 0 and action 0.
        m_Type = 0;
        m_ActionId = 0;
    }
    /// <summary>
    /// 设置响应的类型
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
    /// <param name="obj"></param>
    public virtual void setData(object obj)
    {
    }
    /// <summary>
    /// 获取数据
    /// </summary>
    /// <returns></returns>
    public virtual object getData()
    {
        return null;
    }
}
