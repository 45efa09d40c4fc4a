/// <summary>
/// 用户数据模型
/// </summary>
public class UserBaseModels : ModelsBase
{
    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    private string m_UserId= string.Empty;
    public string UserId
    {
        get { return m_UserId; }
        set { m_UserId = value; }
    }

    /// <summary>
    /// Currencies are long, so totals can exceed int range.
    /// </summary>
    private long m_Gold = 0;
    public long Gold
    {
        get { return m_Gold; }
        set { m_Gold = value; }
    }

    private long m_Diamond = 0;
    public long Diamond
    {
        get { return m_Diamond; }
        set { m_Diamond = value; }
    }
    /// <summary>
    /// A separate flag from SettingModels.SoundState; nothing here keeps the two in step.
    /// </summary>
    private bool m_SoundState = true;
    public bool SoundState//声音开关
    {
        get { return m_SoundState; }
        set { m_SoundState = value; }
    }

    private int m_LvNum = 0;
    public int LvNum//等级
    {
        get { return m_LvNum; }
        set { m_LvNum = value; }
    }

    private int m_ExpNum = 0;
    public int ExpNum//经验
    {
        get { return m_ExpNum; }
        set { m_ExpNum = value; }
    }

    private int m_WeasponInd = 0;
    public int WeasponInd//武器ID
    {
        get { return m_WeasponInd; }
        set { m_WeasponInd = value; }
    }
}
