/*
 * A MonoBehaviour holding two flags, IsLoad and IsShow, which start false and change only when a
 * caller sets them.
 */
using UnityEngine;

/// <summary>
/// 广告数据模型
/// </summary>
public class AdModels : MonoBehaviour
{
    private bool m_IsLoad = false;
    public bool IsLoad
    {
        get { return m_IsLoad; }
        set { m_IsLoad = value; }
    }

    private bool m_IsShow = false;
    public bool IsShow
    {
        get { return m_IsShow; }
        set { m_IsShow = value; }
    }
}
