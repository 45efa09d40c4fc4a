/// <summary>
/// 游戏数据模型
/// </summary>
public class GameModels : ModelsBase
{
    public int m_lvNum;   // 等级
    public int m_fruInd; // 当前选中结果索引
    /// <summary>
    /// Public field with no initializer; stays null until assigned.
    /// </summary>
    public FruitDataMudels m_fruData; //初始数据索引
    public int m_weasponInd;    // 武器索引
    public int m_giftNum;// 获取的礼物数量
}
