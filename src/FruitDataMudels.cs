/*
 * Model holding a fruit index and a list of ints.
 */
using System.Collections.Generic;

/// <summary>
/// 水果数据模型
/// </summary>
public class FruitDataMudels : ModelsBase
{
    private int m_fruitInd;
    public int FruitInd
    {
        get { return m_fruitInd; }
        set { m_fruitInd = value; }
    }

    /// <summary>
    /// Starts as an empty list rather than null, but the setter accepts any list, null included.
    /// </summary>
    private List<int> m_datas = new List<int>();
    public List<int> Datas
    {
        get { return m_datas; }
        set { m_datas = value; }
    }
}
