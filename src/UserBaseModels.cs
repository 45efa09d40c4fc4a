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

    private int m_Lv = 0;
    public int Lv//等级
    {
        get { return m_Lv; }
        set { m_Lv = value; }
    }

    private int m_ExpNum = 0;
    public int ExpNum//经验
    {
        get { return m_ExpNum; }
        set { m_ExpNum = value; }
    }

    private int m_WeapsonInd = 0;
    public int WeapsonInd//武器ID
    {
        get { return m_WeapsonInd; }
        set { m_WeapsonInd = value; }
    }

    private int m_GiftNum = 0;
    public int GiftNum//礼物数量
    {
        get { return m_GiftNum; }
        set { m_GiftNum = value; }
    }

    /// <summary>
    /// The drink kind in each of the four gift slots; the first GiftNum are filled.
    /// </summary>
    private int[] m_GiftInd = new int[4];
    public int[] GiftInd//礼物
    {
        get { return m_GiftInd; }
        set { m_GiftInd = value; }
    }

    private int m_BestScore = 0;
    public int BestScore//最高分
    {
        get { return m_BestScore; }
        set { m_BestScore = value; }
    }

    /// <summary>
    /// 0 until the guide has been finished once.
    /// </summary>
    private int m_GuidStap = 0;
    public int GuidStap//引导步骤
    {
        get { return m_GuidStap; }
        set { m_GuidStap = value; }
    }

    private int m_UiBgInd = 0;
    public int UiBgInd//背景
    {
        get { return m_UiBgInd; }
        set { m_UiBgInd = value; }
    }
}
