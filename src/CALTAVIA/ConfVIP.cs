/*
 * A VIP level record read from XML. The level serves as the id, and the record holds the
 * experience for the next level, a list of privileges, four gift groups, icon and chat display
 * settings, and a localized description. Each privilege pairs a PrivilegeType with a single value,
 * an array of values, a required level and optional shop types. The free and daily groups hold
 * only bonus items, the weekly and level groups add a cost, and the level group also carries an
 * original price.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("vip")]
	[Serializable]
	public class ConfVIP
	{
		/// <summary>
		/// Members take implicit values from 0 upward in declaration order, so NONE is 0. Inserting
		/// a member anywhere but the end shifts the numeric value of every member after it.
		/// </summary>
		public enum PrivilegeType
		{
			//新手引导中用到的常量0代表为空
			NONE,
			FORTUNE_LEVEL_AWARD,
			EQUIPMENT_STRENGTHEN_CRITICAL_X2,
			EQUIPMENT_STRENGTHEN_CRITICAL_X3,
			ARENA_CLEANOUT,
			SHOPITEM_DAILY_BUY,
			SHOPMYSTERIOUS_DAILY_REFRESH,
			TREASURE_PLUNDER_CLEANOUT_XN,
			TREASURE_PLUNDER_AUTO_CLEANOUT,
			DUNGEON_CLEANOUT_XN,
			DUNGEON_EXTRA_RESET_COUNT,
			FACTION_CREATE,
			FACTION_CASH_DONATION,
			DAILY_DUNGEON_CLEANOUT,
			DAILY_FARM_HELP_FRIEND_COUNT,
			FACTION_WAR_ATTACK_COUNT,
			FACTION_WAR_ADDITIONAL_RESRCPT_SLOT,
			TOWER_BONUS_ADD,
			BOUNTY_MISSION_COUNT_ADD,
			DAILY_DUNGEON_BONUS_ADD,
			TEAM_DUNGEON_BONUS_ADD,
			ARENA_BONUS_ADD,
			ENDLESS_BONUS_ADD,
			FACTION_CRYSTAL_TRANSPORT_TOP_ROLL,
			BOUNTY_MISSION_CLEANOUT,
			SHOP_REFRESH_COUNT,
			FACTION_GAMBLING,
			FACTION_REINFORCEMENT,
			FORTUNE_JOYCARD_PRIME,
			FACTION_ROUTINE_DUNGEON_EXTRA_DRILL,
			WORLD_BOSS_EXTRA_CHALLENGE_TIMES,
			FACTION_CRYSTAL_TRANSPORT_SPECIAL_ROLL,//宝石战争运送水晶指定点数奖励
			HERO_SKILL_POINT_EXTRA,                //提升英雄技能点上限差值
			HERO_SKILL_POINT_RECOVER_SPEED,        //1s恢复几个技能点
			CHAT_ENERGY_COST_WORLD,                //小喇叭花费
			HERO_MONEY_LOTTERY_DAILY_MAX_COUNT,    //英雄金币抽奖 每日最大次数
			HERO_CASH_LOTTERY_DAILY_MAX_COUNT,     //英雄钻石抽奖 每日最大次数
			GEM_LOTTERY_DAILY_MAX_COUNT,           //宝石抽奖     每日最大次数
			EQUIP_LOTTERY_DAILY_MAX_COUNT,         //装备抽奖     每日最大次数
			GEM_QUICK_COMPOSE,                     // 一键合成宝石
			PET_LOTTERY_DAILY_MAX_COUNT,           //宠物抽奖 每日最大次数
			BOUNTY_MISSION_REFRESH_COUNT_CHECK,    //赏金任务特权 跳过刷新任务的确认框
			TREASURE_BATCH_CASTING,                // 百炼炉批量锻造
			TEAM_RANDOM_DUNGEON_ADD,                //转盘出现特殊副本几率
			STOCK_FUND,                            //股票基金特权

			CHAT_ENERGY_COST_CROSS,                //跨服聊天讯息花费 
			PET_FEED_ADD_COUNT,                    //可以额外喂食
            AUGITE_TRAIL_TRIPLE_BONUS,              //内置辉光石试炼特权
            HOME_LAND_HELP_FRIEND_FARM_RAND_EVENT_COUNT, //家园帮助好友农场随机事件
            HOME_LAND_STEAL_FRIEND_FARM_COUNT,          //家园偷取好友农场次数
		}

		//ID
		[ID]
		public int level;
		//下一级经验
		public int req_exp;
		//特权
		public Privilege[] privileges;
		//每日免费包
		public FreeGift free_gifts;
		//每日可领取（需要消耗钻石)
		public DailyGift daily_gifts;
		//每周惊喜，需消耗钻石
		public WeeklyGift weekly_gifts;
		//等级礼包，显示原价XXX， 特价XXX，需要消耗钻石
		public LevelGift level_gifts;

		//是否显示VIP等级框 
		public bool showVipIconFrame;
		//vip等级框资源(小) 
		[Sprite(ignorEmpty = true)]
		public string iconFrameSpriteName;
		//vip等级tag资源(小) 
		[Sprite(ignorEmpty = true)]
		public string iconVipTagSpriteName;

		//vip等级聊天姓名vip表情设置 
		public bool showChatNameVipIcon;
		//vip等级 聊天中昵称后头的vip表情 
		public int chatNameVipEmoticonid;

		//vip信息特殊描述 
		[LocaleAttribute(null)]
		public string desc;

		/// <summary>
		/// Nested type, so its XML type name is privilege while its CLR name is ConfVIP.Privilege.
		/// The shop_types element may be left out of the XML.
		/// </summary>
		[Serializable]
		[XmlTypeAttribute("privilege")]
		public class Privilege
		{
			public PrivilegeType type;
			public string desc;
			public int value;
			public int req_level;
			//是否是新特权
			public bool is_new;
			// 是否整码
			public int[] values;
			// 是否限定显示，目前只有付钱购买进阶商店中的 vip 特权显示需要
			[Optional]
			public ConfShopConst.ShopType[] shop_types;
		}
		[Serializable]
		[XmlTypeAttribute("free_gift")]
		public class FreeGift
		{
			//显示每日免费礼包
			public ConfBonus[] items;
		}

		/// <summary>
		/// Same shape as FreeGift. Only the class name and the XML type name differ.
		/// </summary>
		[Serializable]
		[XmlTypeAttribute("daily_gift")]
		public class DailyGift
		{
			//服务器会增加一个全局开关，允许开关是否可以购买每日礼包
			//显示每日可领取的付费礼包
			public ConfBonus[] items;
		}

		[Serializable]
		[XmlTypeAttribute("weekly_gift")]
		public class WeeklyGift
		{
			//每周惊喜礼品描述
			public string desc;
			//好处
			public ConfBonus[] items;
			//代价
			public ConfCost cost;
		}

		/// <summary>
		/// original_price is a plain integer. Nothing in this class ties it to the value of cost.
		/// </summary>
		[Serializable]
		[XmlTypeAttribute("level_gift")]
		public class LevelGift
		{
			//好处
			public ConfBonus[] items;
			//代价
			public ConfCost cost;
			//原价
			public int original_price;
		}
	}
}
