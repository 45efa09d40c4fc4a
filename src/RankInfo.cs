using System;

[Serializable]
public class GuildInfo
{
    public string Id; // 工会ID
    public string Name; // 工会名字
    public string Badge; // 工会徽标
    public int Lv; // 工会等级
    public int PeopleNum; // 成员人数
    public string PresidentId; // 会长ID
    public string PresidentName; // 会长名字
    /// <summary>
    /// Null until assigned or filled by deserialization.
    /// </summary>
    public System.Collections.Generic.List<string> Activity; // 工会活动
    public string Notice; // 工会公告
    public int LvLimit; // 等级要求
    public int JoinType; // 加入方式
}

/// <summary>
/// Countdown is in seconds; only Type 1 is described.
/// </summary>
[Serializable]
public class GuildPresent
{
    public string Id; // 玩家ID
    public int Type; // 1 协助加速 
    public int Countdown; // 倒计时（秒） 
}

/// <summary>
/// Nests MemberInfo, which must stay [Serializable] to serialize inside this object.
/// </summary>
[Serializable]
public class HelpQuickenInfo
{
    public MemberInfo Member;
    public int Schedule;
    public string QuestId;
}

/// <summary>
/// These field names are lower case while GuildInfo's are capitalized; each must match its own
/// serialized keys.
/// </summary>
[Serializable]
public class RankInfo
{
    public int season;
    public MemberInfo memberInfo; // 成员信息
    public int voteNum;// 得票数
    public int ranking;// 当前排名
}
