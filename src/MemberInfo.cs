using System;

/// <summary>
/// Fields serialize by exact name; renaming one changes its data key.
/// </summary>
[Serializable]
public class MemberInfo
{
    public string id; // 用户Id
    public string name; // 用户昵称
    public string outfit; // 玩家装扮
    public string outfitRgb; // 玩家的颜色
    public int lv; // 玩家等级
}
