/*
 * Holds the client copy of the player's role state: identity, currencies, appearance, recovery
 * timers, and charge, lottery and faction records. SetData copies another instance into this one
 * field by field. It stamps the refresh time with the current time and recomputes the next
 * recovery times from the copied last-update times. Collection fields are copied by reference, so
 * both instances share them. Clear zeroes most of the same state and reruns the recovery
 * calculations, while level data, maximum experience and the gender signal are derived on each
 * read from config tables and other managers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{

	public class DataRoleRun
	{
		/// <summary>
		/// Flags: 0 means never charged, 1 means charged with the first-charge bonus unclaimed, and
		/// 2 means charged with it claimed.
		/// </summary>
		[System.Flags]
		public enum CashStatus
		{
			None = 0,									// 未充值过
			ChargedNotGetFirstChargeBonus	= 1,		// 充值过，首冲奖励未领取
			ChargedGetFirstChargeBonus		= 1 << 1,	// 充值过，首冲奖励已领取
		}

		public long id;
		public string name;
		public int cash;
		public int cash_add;
		public CashStatus cash_status;
		public string phone_number;						// 绑定手机号
		public long last_login_time;
		public long createTime;
		public int online_day_count;					// 领取奖励的天数
		/// <summary>
		/// SetData sets this to TimeMan's current time rather than copying it, and Clear sets it to
		/// 0.
		/// </summary>
		public long role_data_refresh_time;

		/// <summary>
		/// Written only through the hero_id setter in this class; the hero_id getter never reads
		/// it.
		/// </summary>
		public int real_hero_id;						//使用这个表示 hero_id
		/// <summary>
		/// Reads come from HeroMan's main hero config id, not from real_hero_id. So an assignment
		/// like this.hero_id = income.hero_id stores the main hero's id, not income.real_hero_id.
		/// </summary>
		public int hero_id {
			get {
				return Bean<HeroMan>.Instance.GetMain().cfgId;
			}
			set {
				real_hero_id = value;
			}
		}

		public int level;
		public long exp;
		public long money;
		public int hero_fashion_strengthen_level;
		/// <summary>
		/// vip, vip_exp and online_day_count are copied by SetData but not reset by Clear;
		/// is_show_vip and is_gm are touched by neither.
		/// </summary>
		public int vip = 0;
		public int vip_exp = 0;
		public bool is_show_vip = false;
		public bool is_gm = false;
		/// <summary>
		/// Starts at -1, but Clear sets it to 0.
		/// </summary>
		public int specailCarrer = -1;
		/// <summary>
		/// Prefers the sex string of the feature item named by featureId: the item is found by
		/// uuid, then its ConfItemFeature row, then the ConfFeature row. Any missing link or empty
		/// sex falls back to the role's own gender: "f" for female and "m" for every other value,
		/// including none. Nothing is cached, so each read repeats the lookups.
		/// </summary>
		public string GenderSignal
		{
			get
			{
				// 0 means no feature item and skips all lookups; Clear does not reset featureId.
				if (featureId != 0) {
					var item = Bean<ItemMan>.Instance.GetItemByUuid(featureId);
					if (item != null) {
						var itemFeature = Config.Get<ConfItemFeature>(item.Conf.id);
						if (itemFeature != null) {
							var feature = Config.Get<ConfFeature>(itemFeature.featureId, false);
							if (feature != null && !string.IsNullOrEmpty(feature.sex)) {
								return feature.sex;
							}
						}
					}
				}
				return sex == Gender.GENDERTYPE_FEMALE ? "f" : "m";
			}
		}
		public int athleticsMoney;
		public int mysteriousMoney;
		public int towerMoney;
		public int factionMoney;
		public int superWeaponMoney;					// 超武战勋
		public int stockFund;							// 玩家所持的股市资金
		public int petCoin;
		public int status;
		public int spirit;
		public int stamina;
		public int chatEnergy;
		public int careerId;
		public Gender sex;
		public int skill_point;
		public long fightpower;
		public int fraction;							// 天梯竞技场积分，每赛季重置
		public int fightpower_level;					// 战力等级
		public int activity_point;
		public int achievement_point;
		public long historical_max_fightpower;
		/// <summary>
		/// These raw last-update times are copied by SetData; the Update methods derive the
		/// camel-case last/next pairs below from them.
		/// </summary>
		public long last_update_spirit_time;
		public long last_update_stamina_time;
		public long last_update_chat_energy_time;
		public long last_update_skill_point_time;
		public int crossServerBattleHonor;
		public int crossServerBattleBattleValue;
		public int factionTechPoint;
		public int eidolonActivationCoin;
		public int gemCoin;
		//形象相关，6项
		public int hair_id;
		public int hair_color_id;
		public int face_id;
		public int skin_id;
		public int cloth_id;
		public int voice_id;

		/// <summary>
		/// Derived values: each next time equals its last time plus the configured recovery
		/// interval, set only by the Update methods.
		/// </summary>
		public long lastUpdateSpiritTime;		//上一次体力恢复时间
		public long nextUpdateSpiritTime;		//下一次体力恢复时间
		public long lastUpdateStaminaTime;		//上一次精力恢复时间
		public long nextUpdateStaminaTime;		//下一次精力恢复时间
		public long lastUpdateChatEnergyTime;	//上一次PK蓄力恢复时间
		public long nextUpdateChatEnergyTime;	//下一次PK蓄力恢复时间
		public long lastUpdateSkillPointTime;	//上一次技能点数恢复时间
		public long nextUpdateSkillPointTime;	//下一次技能点数恢复时间

        public long tower_point;

		public int bounty_mission_star_history_count; //悬赏任务星级总评分

		public int prestige;						//声望

		/// <summary>
		/// prestige_statistic and hero_lotteries are shared with the source instance after SetData
		/// and set to null by Clear.
		/// </summary>
		public System.Collections.Generic.Dictionary<HeroElement, CaptainElementPrestigeStatistic> prestige_statistic;
		public int friend_history_max_count;

		/// <summary>
		/// Clear replaces it with a new empty history instead of null.
		/// </summary>
		public DataTutorialHistory tutorial;
		public int rage;                        // 怒气值
        public int rename_count;                // 改名次数
        public Dictionary<LotteryCurrencyMode, HeroLotteryStatistic> hero_lotteries;    // 招募幸运值(服务器数据)

        public int change_npc_id;               // 万能符NpcID
        public int change_card_id;              // 万能卡碎片ID
        public long change_card_item_id;        // 万能卡道具ID 有且只有一个
        public long change_card_finish_time;    // 万能卡合成结束时间
		/// <summary>
		/// The charge collections from here down are shared with the source after SetData and are
		/// not reset by Clear.
		/// </summary>
		public List<GMonthCard> chargeMonthCards;
		public Dictionary<int, int> chargeGiftBoughtTimesMap;
		public Dictionary<int, int> chargeGoodsBoughtTimesMap;
		public Dictionary<long, int> chargeAmountHistoryMap;
		public Dictionary<long, int> chargeGiftHistoryMap;
		public Dictionary<long, int> taskBuyHistoryMap;

		public List<int> todayMonthCardGetIds;
		public Dictionary<int, long> chargeGiftLastGetTimeMap;
		public Dictionary<int, int> todayGoodsBoughtTimesMap;
		public int chargePoint;
		public int chargeId;
		public long chargeIdTime;

		/// <summary>
		/// Shared by reference after SetData and not reset by Clear; only the daily count below is
		/// zeroed.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, int> cardExchangeCounts;
        public int cardExchangedDailyCount;

		public int faction_restaurant_feast;
		public long last_eat_feast_time;
		public int card_exchange_count;
		public long last_across_day_refresh_time;
		public int factionGamblingTodaySendPacketCount;

		/// <summary>
		/// Neither diamond-packet field is copied by SetData or reset by Clear.
		/// </summary>
		public long factionGamblingDiamondPacketEndTime;
		public int factionGamblingDiamondTodayPacketCount;

		public long featureId;
		public int featurePoint;	// 角色特征

		/// <summary>
		/// The three lottery time maps are shared by SetData and set to null by Clear;
		/// freeLotteryCountWithoutClean is copied but not reset.
		/// </summary>
		public Dictionary<int, long> lastFreeLotteryTimeMap;	// 最近一次免费抽奖时间
		public bool is_half_price_gem_lottery_used;
        public int gem_lottery_whole_count;
		public int freeLotteryCountWithoutClean;	// 当次连续免费抽卡计数

		public Dictionary<int, long> equipmentLastFreeLotteryTimeMap;	// 最近一次装备抽奖时间
		public Dictionary<int, long> petLastFreeLotteryTimeMap;	// 最近一次宠物抽奖时间
		public bool is_half_price_euipment_lottery_used;
		public bool is_half_price_pet_lottery_used;
		public int equipment_lottery_whole_count;
		public int pet_lottery_whole_count;

		public long farm_total_second = 0;
		public int farm_help_friend_history_num; //历史帮助好友收获次数
		public int faction_training_help_other_history_num;

		public int faction_routine_dungeon_fatal_count;

		public long lastQuitFactionAt;
		public int tournamentWinCountWithoutClean;
		public int summon_coin;

        //设置拥有数据
        public void SetData(DataRoleRun income)
		{
			// income must be non-null, since it is dereferenced from the first line.
			this.id = income.id;
			this.name = income.name;
			this.cash = income.cash;
			this.cash_add = income.cash_add;
			this.cash_status = income.cash_status;
			this.last_login_time = income.last_login_time;
			this.createTime = income.createTime;
			// Marks when this copy was made; it is not a value taken from the source.
			this.role_data_refresh_time = Bean<TimeMan>.Instance.Now;
			// Goes through the property, so the getter returns HeroMan's main hero id and the
			// setter writes that id into real_hero_id.
			this.hero_id = income.hero_id;
			this.vip = income.vip;
			this.vip_exp = income.vip_exp;
			this.online_day_count = income.online_day_count;
			this.level = income.level;
			this.exp = income.exp;
			this.money = income.money;
			this.athleticsMoney = income.athleticsMoney;
			this.mysteriousMoney = income.mysteriousMoney;
			this.towerMoney = income.towerMoney;
			this.factionMoney = income.factionMoney;
			LogMan.DebugLog("设置公会贡献：{0}", (long)this.factionMoney);
			this.crossServerBattleHonor = income.crossServerBattleHonor;
			this.crossServerBattleBattleValue = income.crossServerBattleBattleValue;
			this.hero_fashion_strengthen_level = income.hero_fashion_strengthen_level;
			this.status = income.status;
			this.spirit = income.spirit;
			this.stamina = income.stamina;
			this.chatEnergy = income.chatEnergy;
			this.careerId = income.careerId;
			this.sex = income.sex;
			this.fightpower = income.fightpower;
			this.fraction = income.fraction;
			this.historical_max_fightpower = income.historical_max_fightpower;
			this.fightpower_level = income.fightpower_level;
			this.achievement_point = income.achievement_point;
			this.activity_point = income.activity_point;
			this.last_update_spirit_time = income.last_update_spirit_time;
			this.last_update_stamina_time = income.last_update_stamina_time;
			// The chat-energy time is copied, but UpdateChatEnergyDateTime is not called here, so
			// its derived last/next pair keeps its previous values.
			this.last_update_chat_energy_time = income.last_update_chat_energy_time;
			this.gemCoin = income.gemCoin;
			this.hair_id = income.hair_id;
			this.hair_color_id = income.hair_color_id;
			this.face_id = income.face_id;
			this.skin_id = income.skin_id;
			this.cloth_id = income.cloth_id;
			this.voice_id = income.voice_id;
            this.featureId = income.featureId;
            this.featurePoint = income.featurePoint;
            
            // Must follow the copies of last_update_spirit_time and last_update_stamina_time
            // above, because both methods compute from those fields; called earlier, they would
            // use the previous values.
            UpdateSpriteDateTime();
			UpdateStaminaDateTime();

			specailCarrer = income.specailCarrer;

			this.skill_point = income.skill_point;
			this.last_update_skill_point_time = income.last_update_skill_point_time;

            this.tower_point = income.tower_point;

			this.prestige = income.prestige;
			// Reference fields from here on are shared with income, not cloned, so a change made
			// through either instance is seen by both.
			this.prestige_statistic = income.prestige_statistic;
			this.farm_total_second = income.farm_total_second;
			this.friend_history_max_count = income.friend_history_max_count;

			// Placed after last_update_skill_point_time is copied, for the same reason as the
			// spirit and stamina updates.
			UpdateSkillPointDateTime ();

			this.tutorial = income.tutorial;
			this.rage = income.rage;

			this.bounty_mission_star_history_count = income.bounty_mission_star_history_count;
            this.rename_count = income.rename_count;
            this.hero_lotteries = income.hero_lotteries;

			this.factionTechPoint = income.factionTechPoint;
			this.eidolonActivationCoin = income.eidolonActivationCoin;

			this.phone_number = income.phone_number;
			this.change_npc_id = income.change_npc_id;
			this.change_card_id = income.change_card_id;
            this.change_card_item_id = income.change_card_item_id;
            this.change_card_finish_time = income.change_card_finish_time;
			this.chargeMonthCards = income.chargeMonthCards;
			this.chargeGiftBoughtTimesMap = income.chargeGiftBoughtTimesMap;
			this.chargeGoodsBoughtTimesMap = income.chargeGoodsBoughtTimesMap;
			this.chargeAmountHistoryMap = income.chargeAmountHistoryMap;
			this.chargeGiftHistoryMap = income.chargeGiftHistoryMap;
			this.taskBuyHistoryMap = income.taskBuyHistoryMap;
            this.chargeGiftLastGetTimeMap = income.chargeGiftLastGetTimeMap;
            this.todayMonthCardGetIds = income.todayMonthCardGetIds;
			this.todayGoodsBoughtTimesMap = income.todayGoodsBoughtTimesMap;
			this.chargePoint = income.chargePoint;
			this.chargeId = income.chargeId;
			this.chargeIdTime = income.chargeIdTime;

			this.card_exchange_count = income.card_exchange_count;
			this.last_across_day_refresh_time = income.last_across_day_refresh_time;

			this.faction_restaurant_feast = income.faction_restaurant_feast;
			this.last_eat_feast_time = income.last_eat_feast_time;

			this.factionGamblingTodaySendPacketCount = income.factionGamblingTodaySendPacketCount;

			this.lastFreeLotteryTimeMap = income.lastFreeLotteryTimeMap;
            this.is_half_price_gem_lottery_used = income.is_half_price_gem_lottery_used;
			this.gem_lottery_whole_count = income.gem_lottery_whole_count;
			this.freeLotteryCountWithoutClean = income.freeLotteryCountWithoutClean;

			this.equipmentLastFreeLotteryTimeMap = income.equipmentLastFreeLotteryTimeMap;
			this.petLastFreeLotteryTimeMap = income.petLastFreeLotteryTimeMap;
			this.is_half_price_pet_lottery_used = income.is_half_price_pet_lottery_used;
			this.is_half_price_euipment_lottery_used = income.is_half_price_euipment_lottery_used;
			this.equipment_lottery_whole_count = income.equipment_lottery_whole_count;
			this.pet_lottery_whole_count = income.pet_lottery_whole_count;
			this.farm_help_friend_history_num = income.farm_help_friend_history_num;
			this.faction_training_help_other_history_num = income.faction_training_help_other_history_num;

			this.faction_routine_dungeon_fatal_count = income.faction_routine_dungeon_fatal_count;

			this.lastQuitFactionAt = income.lastQuitFactionAt;

			this.tournamentWinCountWithoutClean = income.tournamentWinCountWithoutClean;

			this.superWeaponMoney = income.superWeaponMoney;
			this.stockFund = income.stockFund;
			this.petCoin = income.petCoin;

			// Runs before summon_coin and the card-exchange fields are copied.
			Bean<EnterMan>.Instance.WriteLastServerInfo();
			this.summon_coin = income.summon_coin;

			this.cardExchangeCounts = income.cardExchangeCounts;
			this.cardExchangedDailyCount = income.cardExchangedDailyCount;
        }

        //清除数据
        public void Clear()
		{
			// Fields not assigned here keep their values. Among them are vip, fraction, featureId,
			// featurePoint, change_card_id, freeLotteryCountWithoutClean, superWeaponMoney,
			// stockFund, petCoin, and the charge and card-exchange collections.
			this.id = 0;
			this.name = null;
			this.cash = 0;
			this.cash_add = 0;
			this.cash_status = CashStatus.None;

			this.last_login_time = 0;
			this.createTime = 0;
			this.role_data_refresh_time = 0;
			// Goes through the setter, so only real_hero_id becomes 0; hero_id still reads the
			// main hero from HeroMan.
			this.hero_id = 0;
			this.level = 0;
			this.exp = 0;
			this.money = 0;
			this.athleticsMoney = 0;
			this.mysteriousMoney = 0;
			this.towerMoney = 0;
			this.factionMoney = 0;
			this.crossServerBattleHonor = 0;
			this.crossServerBattleBattleValue = 0;
			this.chargePoint = 0;
			this.chargeId = 0;
			this.chargeIdTime = 0;
			this.hero_fashion_strengthen_level = 0;
			this.status = 0;
			this.spirit = 0;
			this.stamina = 0;
			this.chatEnergy = 0;
			this.careerId = 0;
			this.sex = Gender.GENDERTYPE_NONE;
			this.fightpower = 0;
			this.historical_max_fightpower = 0;
			this.fightpower_level = 0;
			this.achievement_point = 0;
			this.activity_point = 0;
			this.last_update_spirit_time = 0;
			this.last_update_stamina_time = 0;
			this.last_update_chat_energy_time = 0;
			this.gemCoin = 0;
			this.hair_id = 0;
			this.hair_color_id = 0;
			this.face_id = 0;
			this.skin_id = 0;
			this.cloth_id = 0;
			this.voice_id = 0;

			// With the last-update times zeroed, each next recovery time becomes just the
			// configured interval; for example, a spirit interval of 300 gives
			// nextUpdateSpiritTime 300.
			UpdateSpriteDateTime();
			UpdateStaminaDateTime();
			specailCarrer = 0;

			this.skill_point = 0;
			this.last_update_skill_point_time = 0;

			this.tower_point = 0;

			this.prestige = 0;
			this.prestige_statistic = null;

			this.farm_total_second = 0;

			UpdateSkillPointDateTime ();

			// A new empty history rather than null, so reads after Clear still find an object.
			this.tutorial = new DataTutorialHistory();
			this.rage = 0;

			this.bounty_mission_star_history_count = 0;
            this.rename_count = 0;
            this.hero_lotteries = null;

			this.factionTechPoint = 0;
			this.eidolonActivationCoin = 0;

			this.phone_number = null;
			this.change_npc_id = 0;
            this.change_card_item_id = 0;
            this.change_card_finish_time = 0;

			this.card_exchange_count = 0;
			this.last_across_day_refresh_time = 0;

			this.factionGamblingTodaySendPacketCount = 0;

			this.lastFreeLotteryTimeMap = null;
			this.is_half_price_gem_lottery_used = false;
			this.gem_lottery_whole_count = 0;

			this.equipmentLastFreeLotteryTimeMap = null;
			this.is_half_price_euipment_lottery_used = false;
			this.equipment_lottery_whole_count = 0;
			this.petLastFreeLotteryTimeMap = null;
			this.is_half_price_pet_lottery_used = false;
			this.pet_lottery_whole_count = 0;

			this.faction_routine_dungeon_fatal_count = 0;

			this.tournamentWinCountWithoutClean = 0;

			this.lastQuitFactionAt = 0;

			this.summon_coin = 0;

			this.cardExchangedDailyCount = 0;
        }

        //得到等级表
        public ConfRoleLevelExp LevelConf
		{
			get
			{
				// Uses the row keyed by the current level; the result can be null, which ExpMax
				// checks.
				return Config.Get<ConfRoleLevelExp>(this.level);
			}
		}

		//读取玩家最大经验值
		public long ExpMax
		{
			get
			{
                ConfRoleLevelExp conf = this.LevelConf;
                // No row gives 0. The value passes through an int cast before widening to long, so
                // only experience values within int range come back unchanged.
                return conf != null ? (int)conf.exp : 0;
			}
		}

		//得到最大玩家等级数
		public int LevelMax
		{
			get
			{
				// Scans every row on each read and keeps the largest level: levels 1 to 80 give
				// 80, and an empty table gives 0.
				int maxLevel = 0;
				IEnumerable<ConfRoleLevelExp> values = Config.ReadFullDict<ConfRoleLevelExp>().Values;
				foreach (ConfRoleLevelExp conf in values)
				{
					if (conf.level > maxLevel)
					{
						maxLevel = conf.level;
					}
				}
				return maxLevel;
			}
		}

		//更新体力下次恢复时间 -> lastUpdatTime + 令牌恢复间隔
		public void UpdateSpriteDateTime()
		{
			// Example: last_update_spirit_time 1000 and a recovery interval of 300 give
			// lastUpdateSpiritTime 1000 and nextUpdateSpiritTime 1300.
			this.lastUpdateSpiritTime = this.last_update_spirit_time;
			//体力恢复时间 = 上一次更新体力时间 + 令牌恢复间隔
            this.nextUpdateSpiritTime = last_update_spirit_time + (long)Config.roleconst.spirit_recover_elapse;
		}

		//更新精力下次恢复时间
		public void UpdateStaminaDateTime()
		{
			this.lastUpdateStaminaTime = this.last_update_stamina_time;
			//精力恢复时间 = 上一次更新精力时间 + 精力恢复间隔
            this.nextUpdateStaminaTime = last_update_stamina_time + (long)Config.roleconst.stamina_recover_elapse;
		}

		//更新PK蓄力下次恢复时间
		public void UpdateChatEnergyDateTime()
		{
			// Not called by SetData or Clear, and its interval comes from chatconst rather than
			// roleconst.
			this.lastUpdateChatEnergyTime = this.last_update_chat_energy_time;
			//PK蓄力下次恢复时间 = 上一次更新PK蓄力恢复时间 + PK蓄力恢复间隔
			this.nextUpdateChatEnergyTime = last_update_chat_energy_time + Config.chatconst.chat_energy_recover_elapse;
		}

		//更新技能点数恢复时间
		public void UpdateSkillPointDateTime()
		{
			// Follows the same last-plus-interval rule, using the role-constant skill point
			// interval.
			this.lastUpdateSkillPointTime = this.last_update_skill_point_time;
			this.nextUpdateSkillPointTime = last_update_skill_point_time + Config.roleconst.SkillPointRecoverElapse;
		}
	}
}
