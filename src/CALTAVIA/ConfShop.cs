/*
 * Defines the shop tables as data. ConfShopConst is one row per shop: its ShopType, open and show
 * levels, icons, paging, refresh limits, stepped refresh costs and team settings. ConfShopItem is
 * the common row for goods, holding the bonus sold, costs, price growth steps, purchase and
 * display conditions and refresh weights; each subclass binds it to its own XML type, and most add
 * a daily reset flag and a purchase cap. Only ConfShopLuckyBoardItems computes anything: its
 * GetDescription turns a cash cost into board points through ShopMan and Config.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// One of many ConfShopItem subclasses here that add only need_reset_buy_count and buy_limit;
    /// the XmlType name is the only thing that tells these classes apart.
    /// </summary>
    [Serializable]
    [XmlType("shopaward")]
    public class ConShopAwardItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    /// <summary>
    /// 商店附属子商店
    /// </summary>
    [Serializable]
    [XmlType("addtionalsubshop")]
    public class ConfAddtionalSubShop
    {
        /// <summary>
        /// Links a main shop to its attached sub-shop IDs as plain integers, with no RefID mark on
        /// either field.
        /// </summary>
        [ID]
        public int id;
        public int main_shop_id; // 主商店id          

        public int[] sub_addtional_shop_ids; // 子商店id(商店附属子商店id)
    }

    [Serializable]
    [XmlType("shoparena")]
    public class ConfShopArenaItems
        : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopawardfive")]
    public class ConfShopAwardFiveItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopawardfour")]
    public class ConfShopAwardFourItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopawardlevel")]
    public class ConfShopAwardLevelItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopawardthree")]
    public class ConfShopAwardThreeItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopawardtwo")]
    public class ConfShopAwardTwoItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopconst")]
    public class ConfShopConst
    {
        /// <summary>
        /// Every member has an explicit number. SHOP_TYPE_AWARD (12) and SHOP_TYPE_AWARD_1 to _5
        /// (15 to 19) are separate values, not one range.
        /// </summary>
        public enum ShopType
        {
            SHOP_TYPE_NONE = 0,
            SHOP_TYPE_MYSTERIOUS = 1, //神秘宝箱、转盘商店
            SHOP_TYPE_ARENA = 2, //擂台商店，也叫竞技场商店
            SHOP_TYPE_TOWER = 3, //千重楼商店
            SHOP_TYPE_FACTION = 4, //仙盟商店
            SHOP_TYPE_LIMITED = 5, //限时商店
            SHOP_TYPE_ITEM = 6, //道具商店
            SHOP_TYPE_HIDE = 7, //隐藏商店，这种商店，只能通过相关玩法点击进入，界面中没有按钮进入，和幻影商店是一类
            SHOP_TYPE_CROSS_SERVER_BATTLE = 8, //跨服战商店
            SHOP_TYPE_FORTUNE = 9, // 占卜商店
            SHOP_TYPE_HERO_TRIAL = 10, // 英雄试炼商店
            SHOP_TYPE_PROMOTION = 11, // 廉价商店
            SHOP_TYPE_AWARD = 12, // 悬赏商店
            SHOP_TYPE_CHESS = 13, // 幸运棋盘商店，福神棋盘商店
            SHOP_TYPE_FESTIVAL = 14, // 节日活动商店
            SHOP_TYPE_AWARD_1 = 15, // 悬赏商店 1
            SHOP_TYPE_AWARD_2 = 16, // 悬赏商店 2
            SHOP_TYPE_AWARD_3 = 17, // 悬赏商店 3
            SHOP_TYPE_AWARD_4 = 18, // 悬赏商店 4
            SHOP_TYPE_AWARD_5 = 19, // 悬赏商店 5
            SHOP_TYPE_PET = 20, // 宠物商店
            SHOP_TYPE_WEDDING = 21, // 婚礼商店
            SHOP_TYPE_HOMELAND = 22 // 家园商店
        }

        /// <summary>
        /// How a shop refresh was asked for (RefreshShop's refreshType): the daily refresh sends 0,
        /// the player's refresh button REFRESH_TYPE_HAND.
        /// </summary>
        public enum RefershType
        {
            REFRESH_TYPE_AUTO = 0,
            REFRESH_TYPE_HAND = 1,
        }

        /// <summary>
        /// 配置刷新产生额外花销的金额补偿
        /// 后端会自动阶梯形增加花费的数目。
        /// 例如定义: cost_id=钻石，cost_count=100， 每次刷新后会增加100钻石的花费。
        /// </summary>
        [Serializable]
        [XmlType("refresh_cost")]
        public class RefershCost
        {
            public EGoodsType cost_type;
            public int cost_id;
            public int cost_count;
        }

        /// <summary>
        /// 配置队伍信息
        /// </summary>
        [Serializable]
        [XmlType("team")]
        public class Team
        {
            public int team_id;
            public int count;
        }

        public int id;

        /// <summary>
        /// refresh_limit_count and infinite_refresh are both optional, and they read 0 and false
        /// when absent.
        /// </summary>
        [Optional]
        public int refresh_limit_count; // 每天有刷新次数限制时应配置此字段

        public ConfShopConst.ShopType shop_type;
        public string name; // 商店名字
        public int open_level; // 开启等级        
        public int show_level; // 显示等级、主界面的按钮开始在这个条件下展示，显示等级一定小于等于开放等级
        [Sprite]
        public string icon_path; // 商店入口图标        
        [Sprite]
        public string icon_bg_path; // 商店入口图标背景
        [Optional]
        [Bundle]
        public string icon_hero; // 商店入口图标上主角图片  

        [Optional]
        public string open_desc; // 商店功能开启描述

        [Optional]
        public string[] tab_names; // 商店分页标签，神秘商店使用

        /// <summary>
        /// total_item_count and per_page_item_count are optional, so either one can read 0.
        /// </summary>
        [Optional]
        public int total_item_count; // 物品总数

        [Optional]
        public int per_page_item_count; // 每页物品个数

        /// <summary>
        /// refresh_costs is the stepped list, while prior_refresh_cost is a single RefershCost;
        /// both are optional and may be null.
        /// </summary>
        [Optional]
        public ConfShopConst.RefershCost[] refresh_costs; // 商店刷新消耗，阶梯式增加

        [Optional]
        public RefershCost prior_refresh_cost; // 商店优先使用消耗，阶梯式增加

        [Optional]
        public bool infinite_refresh; //是否前端不限制刷新次数

        [Optional]
        public int cash_cost_item_min_count; // 销售最少的以RMB作为兑换的商店物品的数量，针对限时商店而设计 

        [Optional]
        public int cash_cost_item_count_float; // 销售以RMB作为兑换的商店物品的数量波动行城区间范围，针对限时商店而设计                 

        public int max_count_once_buy; // 每次购买物品的数量不可以超过哪个数字？

        /// <summary>
        /// extra_costs is optional and may be null when a shop defines none.
        /// </summary>
        [Optional]
        public ConfCost[] extra_costs; // 额外花费 高级商店需要复制商店id的额外配置

        [Optional]
        public ConfShopConst.Team[] teams;

        [Optional]
        public bool is_show_in_entrace; // 是否显示在商店入口
    }

    [Serializable]
    [XmlType("shopcrossserverbattle")]
    public class ConfShopCrossServerBattleItems :
    ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopfaction")]
    public class ConfShopFactionItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数
        [Optional]
        public int buy_limit; // 购买次数上限     
    }

    [Serializable]
    [XmlType("shopfestival")]
    public class ConfShopFestivalItems :
    ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限

        /// <summary>
        /// activity_id is required, unlike the two optional fields above it.
        /// </summary>
        public int activity_id; // 关联活动id
    }

    [Serializable]
    [XmlType("shopfortune")]
    public class ConfShopFortuneItems :
    ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shopherotrial")]
    public class ConfShopHeroTrialItems :
    ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shophide")]
    public class ConfShopHideItems
    : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }

    [Serializable]
    [XmlType("shophomeland")]
    public class ConfShopHomeLandItems :
    ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限

        [Optional]
        public bool show_curr_count; // 是否显示拥有数量
    }

    /// <summary>
    /// Base row shared by every item table: bonus is what the entry grants, costs holds the prices,
    /// and the optional conditions and weights govern buying, showing and refresh rolls.
    /// </summary>
    public class ConfShopItem
    {
        /// <summary>
        /// These codes are explicit and not sequential (1001 to 1404, declared out of numeric
        /// order). BuyLimitCondition stores one of them with an optional key and a required value.
        /// </summary>
        public enum ShopBuyLimitConditionType
        {
            None = 0,

            BuyLimit_CONDITION_GLOBAL_LEVEL = 1001,  // 角色等级

            BuyLimit_CONDITION_GLOBAL_VIP_LEVEL = 1003,  // vip等级

            BuyLimit_CONDITION_GLOBAL_ARENA_RANK = 1012, //  竞技场排名

            BuyLimit_CONDITION_GLOBAL_BOUNTY_MISSION_STAR = 1015, // 悬赏令星级

            BuyLimit_CONDITION_GLOBAL_TOWER_FIGHT_COUNT = 1016,  // 千重楼挑战数

            BuyLimit_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM = 1026, // 无量劫星级要求

            BuyLimit_CONDITION_GLOBAL_FACTION_LEVEL = 1300, // 仙盟等级

            BuyLimit_CONDITION_GLOBAL_FACTION_SHOP_LEVEL = 1301, // 仙盟商会等级

            BuyLimit_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER = 1055, // 通关英雄试炼某章

            BuyLimit_CONDITION_GLOBAL_CAPTAIN_GRADE = 1056, // 队长等级

            BuyLimit_CONDITION_CONTAIN_HERO = 1057, // 拥有英雄Id为

            BuyLimit_CONDITION_CONTAIN_PET = 1402, // 拥有宠物Id为

            BuyLimit_CONDITION_HOMELAND_BUILDING_LEVEL = 1404, // 家园建筑等级
        }

        //刷新权重类型，除了随机商店表的条件外的其他条件，通过这里来判断
        public enum ShopConditionType
        {
            ROLE_LEVEL, // 角色等级
            FACTION_LEVEL, // 帮派等级
            VIP_LEVEL, // VIP等级
            CAMP_SIDE, // 阵营天平权重
        }

        [Serializable]
        [XmlType("buy_limit_condition")]
        public class BuyLimitCondition
        {
            public ShopBuyLimitConditionType buy_limit_condition_type;

            [Optional]
            public int key;
            public int value;
        }

        [Serializable]
        [XmlType("grow_price")]
        public class GrowPrice
        {
            public int count; // 第几次购买
            public int price; // 原价的倍数
        }

        //刷新权重
        [Serializable]
        [XmlType("shop_condition_type")]
        public class WeightConditionType
        {
            public SubConditionType[] subConditionTypes;
            [Optional]
            public int weight; //条件满足权重
        }

        [Serializable]
        [XmlType("sub_condition_type")]
        public class SubConditionType
        {
            public ShopConditionType shop_condition_type; //条件类型
            /// <summary>
            /// minValue and maxValue are both optional, so a missing bound reads as 0.
            /// </summary>
            [Optional]
            public int minValue; //最小条件值
            [Optional]
            public int maxValue; //最大条件值
        }

        public int id;
        public int condition_weight;
        public bool mustAppear;
        public ConfBonus bonus;
        public string item_name;
        public ConfShopConst.ShopType type;

        [Optional]
        public int page;

        public int orderLevel; // 随机商店表的排序权重，虽然随机商店表和具体商店表默认是顺序一致的，但是通过这个orderLevel策划可以来随意调整顺序，orderLevel数值越大，越靠前，默认如果不配置就是0	

        [Optional]
        public int team_id; // 队伍类型索引

        [Optional]
        public bool is_price_growth; // 是否有价格上涨        

        [Optional]
        public int reference_price; // 折扣参考价格 ￥

        /// <summary>
        /// costs is optional and may be null or empty, so any read of costs[0] needs a non-empty
        /// array.
        /// </summary>
        [Optional]
        public ConfCost[] costs; // 数组的第一个元素作为出售的价格!

        /// <summary>
        /// grow_prices sits beside the is_price_growth flag above; both are optional, so either can
        /// be unset while the other is set.
        /// </summary>
        [Optional]
        public GrowPrice[] grow_prices; // 随着购买次数，每件商品价格逐渐上涨

        [Optional]
        public int task_id; // 任务完成度关联

        /// 最简单方式是通过Equip或者其他方式来决定，但是策划希望通过这个方法
        /// 消除如此的依赖关系，这里使用配置的方式
        /// 所有的条件都是是可选的随便配，在具体的商店刷新的时候，具体比较
        [Optional]
        public ConfShopItem.BuyLimitCondition[] buy_limit_conditions;

        [Optional]
        public BuyLimitCondition show_condition; //指定商品是否条件作为该商店商品的判定条件

        [Optional]
        public ConfShopItem.WeightConditionType[] weight_condition_types;

        /// <summary>
        /// The base returns null, and ConfShopLuckyBoardItems holds the only override in this file,
        /// so callers must accept a null description.
        /// </summary>
        public virtual string GetDescription()
        {
            return null;
        }
    }

    /// <summary>
    /// Lucky-board items add a discount, a base addition and a purchase cap, without the daily
    /// reset flag that many other subclasses carry.
    /// </summary>
    [Serializable]
    [XmlType("shopchess")]
    public class ConfShopLuckyBoardItems : ConfShopItem
    {
        public int discount; //节日商店折扣0-100

        public int base_addition; //基础叠加百分比

        [Optional]
        public int buy_limit; // 购买次数上限                  

        //转换成棋盘点数增益
        public override string GetDescription()
        {
            // ShopMan.GetShopItemReallllllCosts is called with this item's id and 1, and only the
            // first entry of the returned list is read.
            List<ConfCost> shop_cost = ShopMan.GetShopItemReallllllCosts(id, 1);

            // A description exists only when the list is non-empty, its first entry is non-null,
            // and that cost is paid in GOODS_CASH or GOODS_SHOP_CASH; any other cost type, or no
            // cost at all, falls through to null.
            if (shop_cost.Count > 0 && shop_cost[0] != null && (shop_cost[0].cost_type == EGoodsType.GOODS_CASH || shop_cost[0].cost_type == EGoodsType.GOODS_SHOP_CASH))
            {
                // Points are cost_count times mysteriousShopDiamondRatio, truncated toward zero by
                // the int cast: a cost of 90 with a ratio of 0.25 gives 22.5, which shows as 22.
                float i = shop_cost[0].cost_count * Config.fortuneluckyboardconst.mysteriousShopDiamondRatio;
                // The truncated point count goes to Locale.L as a string argument for the
                // ui_shop_item_can_get_point entry.
                return Locale.L("ui_shop_item_can_get_point",((int)i).ToString());
            }
            return null;
        }
    }

    /// <summary>
    /// Mystery items add discount and base_addition only, with neither a reset flag nor a purchase
    /// cap.
    /// </summary>
    [Serializable]
    [XmlType("shopmysterious")]
    public class ConfShopMysteryItems :
    ConfShopItem
    {
        public int discount; //节日商店折扣0-100

        public int base_addition; //基础叠加概率
    }

    [Serializable]
    [XmlType("shoppet")]
    public class ConfShopPetItems :
    ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count; // 每天刷新是否要重置购买次数

        [Optional]
        public int buy_limit; // 购买次数上限
    }
}
