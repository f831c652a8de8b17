/*
 * Three enums describe timed activities: how often one resets (daily, weekly or never), which
 * event starts its clock (account creation or a first dungeon clear), and which activity kind the
 * server reports. ActivityRefreshType lists NEVER (1) before WEEK (2), so the number, not the
 * listing order, identifies each period. ActivityType values run without gaps from 1 to 49, and
 * every kind except NONE carries a Comment label.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	/// <summary>
	/// 活动开始结束类型
	/// </summary> 
    public enum ActivityRefreshType
    {
        /// <summary>
        /// 天 
        /// </summary>
        ACTIVITY_REFRESH_DAY = 0,
        /// <summary>
        /// 周
        /// </summary>
        ACTIVITY_REFRESH_WEEK = 2,
        /// <summary>
        /// 不刷新 
        /// </summary>
        ACTIVITY_REFRESH_NEVER = 1,
    };
	
    /// <summary>
    /// 活动条件类型
    /// </summary> 
    public enum ActivityConditionType
    {
        /// <summary>
        /// 从玩家创建开始
        /// </summary>
        USER_CREATE = 1,
        /// <summary>
        /// 从玩家完成某副本第一次开始
        /// </summary>
        DUNGEON_PASS = 2,
    };
	
	
	/// <summary>
	/// 活动类型 服务器返回类型 注意！注释从“开服”开始复制 以便在导表后自动生成的代码文件中具有这些注释文字
	/// </summary> 
	public enum ActivityType
	{
	    /// <summary>
	    /// NONE is 0, the value an unset field of this enum holds, and it is the only member
	    /// without a Comment label.
	    /// </summary>
	    NONE = 0,
        [Comment("开服活动")]
        ACTIVITY_SERVER_OPEN = 1,
        [Comment("双倍产出")]
        ACTIVITY_DOUBLE_AWARD = 2,
        [Comment("每日目标")]
        ACTIVITY_DAILY_TARGET = 3,
        [Comment("次登奖励")]
        ACTIVITY_SECOND_LOGIN = 4,
        [Comment("签到送礼")]
        ACTIVITY_SIGN_IN = 5,
        [Comment("领取体力")]
        ACTIVITY_SPIRIT_TAKE = 6,
        /// <summary>
        /// Value 7 is labelled as the old online gift. The current online gift is 26, so the two
        /// must not be merged.
        /// </summary>
        [Comment("旧在线礼包")]
        ACTIVITY_INTERVAL_AWARD = 7,
        [Comment("成长基金")]
        ACTIVITY_GROW_FUND = 8,
        [Comment("Vip礼包")]
        ACTIVITY_VIP_GIFT = 9,
        [Comment("礼品码")]
        ACTIVITY_GIFT_CODE = 10,
        [Comment("手机绑定")]
        ACTIVITY_CELLPHONE_BIND = 11,
        /// <summary>
        /// The label on 12 reads lucky shop, while the discount-shop label sits on 14. Go by value
        /// and label rather than by member name.
        /// </summary>
        [Comment("幸运商店")]
        ACTIVITY_DISCOUNT_SHOP = 12,
        [Comment("招财猫")]
        ACTIVITY_FORTUNE_CAT = 13,
        [Comment("打折商店")]
        ACTIVITY_SHOP_PROMOTION = 14,
        [Comment("连续充值")]
        ACTIVITY_CONTINUOUS_RECHARGE = 15,
        [Comment("限时团购")]
        ACTIVITY_GROUP_BUYING = 16,
        /// <summary>
        /// Three rebate kinds are separate values: charge rebate at 17, consume rebate at 27 and
        /// return rebate at 39.
        /// </summary>
        [Comment("充值返利")]
        ACTIVITY_CUMULATIVE_CHARGE = 17,
        [Comment("林夏皮肤")]
        ACTIVITY_BUY_FEATURE = 18,
        [Comment("林夏送花")]
        ACTIVITY_GIVE_FLOWERS = 19,
        [Comment("限时神将")]
        ACTIVITY_DRAW_HERO = 20,
        [Comment("幸运棋盘")]
        ACTIVITY_CHESSBOARD = 21,
        [Comment("节日活动")]
        ACTIVITY_FESTIVAL = 22,
        [Comment("开心翻牌")]
        ACTIVITY_JOY_CARD = 23,
        [Comment("每月签到")]
        ACTIVITY_MONTHLY_SIGN_IN = 24,
        [Comment("豪华签到")]
        ACTIVITY_LUXURY_SIGN_IN = 25,
        [Comment("在线礼包")]
        ACTIVITY_ONLINE_AWARD = 26,
        [Comment("消费返利")]
        ACTIVITY_CONSUME_REBATE = 27,
        [Comment("排行榜奖励")]
        ACTIVITY_RANKINGLIST_AWARD = 28,
        [Comment("月卡")]
        ACTIVITY_MONTH_CARD = 29,
        [Comment("分享福利")]
        ACTIVITY_SHARE = 30,
        [Comment("林夏称号")]
        ACTIVITY_TITLE = 31,
        [Comment("新手礼包")]
        ACTIVITY_NEWBIE_GIFT = 32,
        [Comment("推广好礼")]
        ACTIVITY_PROMOTION = 33,
        [Comment("问卷调查")]
        ACTIVITY_QUESTIONNAIRE = 34,
        [Comment("三人组队副本")]
        ACTIVITY_TRIPLE_DUNGEON = 35,
        [Comment("世界BOSS活动")]
        ACTIVITY_WORLDBOSS_FORTUNE = 36,
        [Comment("限时充值礼包")]
        ACTIVITY_TIME_LIMITED_CHARGE = 37,
        [Comment("回归商店福利")]
        ACTIVITY_BACK_SHOP = 38,
        [Comment("回归返利")]
        ACTIVITY_CHANNEL_REBATE = 39,
        [Comment("单充")]
        ACTIVITY_SINGLE_CHARGE_RETURN = 40,
        [Comment("每日问答")]
        ACTIVITY_QUESTION = 41,
        [Comment("五星好评")]
        ACTIVITY_STAR_PRAISE = 42,
        [Comment("登录礼包")]
        ACTIVITY_LOGIN_BUY = 43,
        [Comment("日常任务礼包")]
        ACTIVITY_TIME_DAILYGIFT_CHARGE = 44,
        [Comment("VIP继承")]
        ACTIVITY_VIP_INHERIT = 45,
        [Comment("周一豪礼")]
        ACTIVITY_MONDAY_GIFT = 46,
        /// <summary>
        /// Value 47 is a second phone-binding kind, kept apart from the plain cellphone bind at 11.
        /// </summary>
        [Comment("EFun手机绑定")]
        ACTIVITY_RALVILOR_PHONE_BIND = 47,
        [Comment("首充重置")]
        ACTIVITY_RESET_FIRST_CHARGE = 48,
        [Comment("节日狂欢")]
        ACTIVITY_FESTIVAL_HAPPY = 49,
	};

}
