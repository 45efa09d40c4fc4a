using UnityEngine;
/// <summary>
/// 本地默认数据
/// </summary>
public class LocalDataDefine
{
    /// <summary>
    /// Renaming a key loses values already saved under the old one.
    /// </summary>
    public static string LOCAL_KEY_USER_SAVEDATA = "SaveData"; //存档
    public static string LOCAL_KEY_USER_ISFIRSTPLAY = "IsFirstPlay"; //第一次启动
}
