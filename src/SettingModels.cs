/// <summary>
/// 设置数据模型
/// </summary>
public class SettingModels : ModelsBase
{
    /// <summary>
    /// Sound defaults to on.
    /// </summary>
    private bool m_SoundState = true;
    public bool SoundState//声音开关
    {
        get { return m_SoundState; }
        set { m_SoundState = value; }
    }

    /// <summary>
    /// Language defaults to the code "EN"; the setter accepts any string without checking it.
    /// </summary>
    private string m_Language = "EN";
    public string Language
    {
        get { return m_Language; }
        set { m_Language = value; }
    }
}
