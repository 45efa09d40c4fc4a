/// <summary>
///提示语句配置
/// </summary>
public class StrDefine
{
    //签到
    public static string G_STR_SIGNED_SUCCESS = "恭喜您签到成功!";

    //月卡
    public static string G_STR_MONTHCARD_SUCCESS = "恭喜您成为超级月卡贵族!";
    /// <summary>
    /// Shown when the month card purchase fails; like every string here it is public static and not
    /// readonly, so code can reassign it at run time.
    /// </summary>
    public static string G_STR_MONTHCARD_FAIL = "难道你不想成为一代传说吗？";

    //首充
    public static string G_STR_FIRSTCHARGE_SUCCESS = "恭喜您成为猎鱼高手中的一员大将!";
    /// <summary>
    /// Failure prompt for the first recharge; it urges the player to top up rather than reporting
    /// an error.
    /// </summary>
    public static string G_STR_FIRSTCHARGE_FAIL = "一点点小钱可以发家致富哦！";

    //VIP
    public static string G_STR_VIP_SUCCESS = "恭喜您成为VIP，领略海量特权!";

    //挖矿
    public static string G_STR_DIG_SUCCESS = "恭喜您成功开采VIP专属矿洞!";
    public static string G_STR_DIG_CHARGE_FAIL = "超低比例获得金币，错过不再来!";
    public static string G_STR_DIG_OPEN_FAIL = "您还未成为VIP，无法开启海量特权!";
    /// <summary>
    /// Despite the SUCCESS suffix, the text tells the player the mine has no gold left today and to
    /// come back tomorrow.
    /// </summary>
    public static string G_STR_DIG_GET_SUCCESS = "今日矿洞已经没有任何金币了，明日再来!";

    //邮件
    public static string G_STR_MAIL_GET_SUCCESS = "恭喜您成功领取邮件!";

    //商城
    public static string G_STR_SHOP_BUY_SUCCESS = "恭喜您购买金币成功!";
    public static string G_STR_SHOP_BUY_FAIL = "您未购买成功，请再接再厉!";

    //级别
    public static string G_STR_USERINFO_LVGIFT_SUCCESS = "恭喜您成功开启阶段等级礼包!";
    public static string G_STR_USERINFO_OPEN_FAIL = "";

    //摇钱树
    public static string G_STR_MONEYTREE_APPLY_SUCCESS = "恭喜您签到成功!";
    /// <summary>
    /// Tells the player the money tree has borne fruit.
    /// </summary>
    public static string G_STR_MONEYTREE_TIME = "恭喜您的摇钱树结果了!";

    //背包
    public static string G_STR_BAG_CLICKSELL_SUCCESS = "XXX道具出售价格XXX金币 ，确定，取消";
    public static string G_STR_BAG_SELL_SUCCESS = "恭喜您出售成功!";
    /// <summary>
    /// Selling and composing have separate strings even though both only congratulate the player.
    /// </summary>
    public static string G_STR_BAG_COMPOSE_SUCCESS = "恭喜您合成成功!";

    //转盘
    public static string G_STR_ZHUANPAN_GET_SUCCESS = "恭喜您成功抽中!";
    /// <summary>
    /// Wheel failure text says there is no effect and the button cannot be clicked.
    /// </summary>
    public static string G_STR_ZHUANPAN_GET_FAIL = "没有任何效果，无法点击!";

    //俱乐部
    public static string G_STR_CLUB_JOIN_SUCCESS = "恭喜您成功加入俱乐部!";
    public static string G_STR_CLUB_OUT_SUCCESS = "您已成功退出俱乐部!";
    public static string G_STR_CLUB_GET_SUCCESS = "恭喜您获得红包!";

    //任务
    public static string G_STR_TASK_GET_SUCCESS = "恭喜您完成任务!";


    //夺宝
    public static string G_STR_DUOBAO_CLICK = "您将投入XX奖券（中奖率X%）进行夺宝!";
    /// <summary>
    /// Confirmation after joining the draw; the click prompt above it still carries the XX and X%
    /// placeholders.
    /// </summary>
    public static string G_STR_DUOBAO_JOIN = "您已经成功参与夺宝!";

    //兑换
    public static string G_STR_EXCHANGE_CLICK = "兑换XXX奖品将需要XXX奖券，确定，取消!";
    /// <summary>
    /// For a player who lacks enough tickets to exchange.
    /// </summary>
    public static string G_STR_EXCHANGE_FAIL = "您的奖券不足，无法参与!";

    //赛场
    public static string G_STR_MATCH_SIGNUP_SUCCESS = "恭喜您报名成功!"; 
    public static string G_STR_MATCH_SIGNUP_TIME_FAIL = "无法点击报名!"; 

    //排名榜
    public static string G_STR_RANK_GET_SUCCESS = "恭喜您签到成功!";
    /// <summary>
    /// The daily claim window of 20:00 to 23:59 exists here only as text, not as a value code can
    /// read.
    /// </summary>
    public static string G_STR_RANK_TIME_FAIL = "每日20:00~23.59可以领奖!";
    /// <summary>
    /// For players outside the ranking, who cannot claim the top prize.
    /// </summary>
    public static string G_STR_RANK_UNTOP = "您未进入排名，不可领取大奖!";

    //点击客服
    public static string G_STR_CUSTOM_SERVICE_CLICK = "恭喜您复制信息成功!";

    //等级提升
    public static string G_STR_LV_UP_SUCCESS = "恭喜您等级提升啦!";

    //排名榜
    public static string G_STR_DRAW_SUCCESS = "动画显示!";

    //装备
    public static string G_STR_EQUIPMENT_BUY_SUCCESS = "您太厉害了，赶紧装备上吧，横扫一切!";

    //救济金
    public static string G_STR_ALMS_GET_SUCCESS = "恭喜您领取成功!";


    //新手任务
    public static string G_STR_NEW_TASK_GET_SUCCESS = "恭喜您完成任务，领取海量奖励吧!";

    //前期登录
    public static string G_STR_VISITOR_LOGIN_SUCCESS = "恭喜您登录成功!";
    /// <summary>
    /// Visitor, QQ and WEIXIN login failures each have their own field holding the same no-network
    /// text, so editing one leaves the others unchanged.
    /// </summary>
    public static string G_STR_VISITOR_LOGIN_FAIL = "无网络，请检查网络或应用网络设定!";

    //QQ登录
    public static string G_STR_QQ_LOGIN_SUCCESS = "恭喜您登录成功!";
    public static string G_STR_QQ_LOGIN_FAIL = "无网络，请检查网络或应用网络设定!";


    //微信登录
    public static string G_STR_WEIXIN_LOGIN_SUCCESS = "恭喜您登录成功!";
    public static string G_STR_WEIXIN_LOGIN_FAIL = "无网络，请检查网络或应用网络设定!";
}
