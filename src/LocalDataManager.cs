/*
 * Wraps Unity PlayerPrefs in a singleton with typed get and set pairs for string, int, float and
 * bool. Each getter returns its default when the key is absent. PlayerPrefs has no bool type, so
 * bools are stored as the ints 1 and 0. The setters write through PlayerPrefs and never call Save
 * here, so when data reaches disk follows PlayerPrefs' own rules.
 */
using UnityEngine;
/// <summary>
/// 本程序对 PlayerPrefs进行了扩展，增加了对bool类型和float类型数据的访问支持。
/// </summary>

public class LocalDataManager : Util.Singleton<LocalDataManager>
{
    #region 初始化

    /// <summary>
    /// Empty, so nothing needs to run before the accessors are used.
    /// </summary>
    protected void Init()
    {

    }
    #endregion

    #region String
    /// <summary>  
    /// 得到字符串的键值  
    /// </summary>  
    public string getStringValue(string key, string defaultVal)
    {
        // The default comes back when the key is absent.
        return PlayerPrefs.GetString(key, defaultVal);
    }

    /// <summary>  
    /// 设置字符串的键值  
    /// </summary>  
    public void setStringValue(string key, string val)
    {
        PlayerPrefs.SetString(key, val);
    }
    #endregion

    #region INT
    /// <summary>  
    /// 得到Int的键值  
    /// </summary>  
    public int getIntValue(string key, int defaultVal)
    {
        return PlayerPrefs.GetInt(key, defaultVal);
    }

    /// <summary>  
    /// 设置Int的键值  
    /// </summary>  
    public void setIntValue(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }
    #endregion

    #region Float
    /// <summary>  
    /// 得到浮点数的键值  
    /// </summary>  
    public float getFloatValue(string key, float defaultVal)
    {
        return PlayerPrefs.GetFloat(key, defaultVal);
    }

    /// <summary>  
    /// 设置浮点数的键值  
    /// </summary>  
    public void setFloatValue(string key, float val)
    {
        PlayerPrefs.SetFloat(key, val);
    }
    #endregion

    #region Bool
    /// <summary>  
    /// 得到有关bool类型的键值  
    /// </summary>  
    public bool getBoolValue(string key, bool defaultVal)
    {
        // The bool default is mapped to 1 or 0 so that a missing key reads back as the caller's
        // default.
        int defaultInt = 0;
        if (defaultVal)
        {
            defaultInt = 1;
        }
        int value = PlayerPrefs.GetInt(key, defaultInt);
        // Only a stored 1 reads as true; any other int under the key, such as 2 or -1, reads
        // false, so a key written by setIntValue can also be read here.
        if (value == 1)
        {
            return true;
        }
        else {
            return false;
        }

    }

    /// <summary>  
    /// 设置bool的键值  
    /// </summary>  
    public void setBoolValue(string key, bool val)
    {
        int value = 0;
        if (val)
        {
            value = 1;
        }
        PlayerPrefs.SetInt(key, value);
    }
    #endregion

}
