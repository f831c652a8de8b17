/*
 * Keeps the game's static tables in public static fields of Config and hands out their rows. A
 * serializer fills each FFData field, and rows of sub tables that name a map type are also
 * gathered in the plain base-type dictionaries declared first. Get and Get_E try three sources in
 * turn: a per-type static slot, then a reflection scan for the field whose dictionary holds that
 * row type, then the open stream reader for rows not read yet. BroadcastLoaded rebuilds languages
 * and raises OnConfigLoadOrReload after each load. BeforeBinaryExport prepares derived data before
 * a binary config is written, and DisposeStreamReader ends the stream fallback.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CALTAVIA.Generated;

namespace CALTAVIA
{
	/// <summary>
	/// 静态配置表: each FFData field is one table, read by ConfigSerializer from XML or from the
	/// binary config that StaticConfigSerializer writes and reads. Tables of sub types (items,
	/// shops …) are also gathered in the dictionary of their base type named by FFData.map.
	/// </summary>
	public partial class Config
	{
		/// <summary>
		/// Open binary config for reading rows on demand. Get_E falls back to it for ids not yet in
		/// a dictionary, and ReadFullDict drains a whole table from it. The languages getter may
		/// also build its map while it is set. Null means there is no fallback; DisposeStreamReader
		/// disposes it and sets it back to null.
		/// </summary>
		public static ConfigStreamReader streamReader;
		public static Func<bool> isAutoUpdateNeedLoad;
		/// <summary>
		/// Raised by BroadcastLoaded with true on the first load and false on each later one.
		/// Handlers run after languages has been rebuilt, so they can read it.
		/// </summary>
		public static event Action<bool> OnConfigLoadOrReload;
		/// <summary>
		/// Backing store of languages. It starts as an empty dictionary rather than null, which the
		/// getter's Count test depends on.
		/// </summary>
		static Dictionary<string, ConfLanguage> runtimeLanguages = new Dictionary<string, ConfLanguage>();
		/// <summary>
		/// The locales of all_locales with their baselanguages rows: made from the tables once they are
		/// read (the audio engine asks before BroadcastLoaded, which makes them again).
		/// </summary>
		public static Dictionary<string, ConfLanguage> languages
		{
			// The map is built lazily, only on a read and only while the store is empty, so a read
			// before the tables exist does no work.
			get
			{
				// Builds only when some source exists: the baselanguages table already read, or a
				// stream reader that can still supply rows. With neither, the empty store is
				// returned as it is. A build that yields no locales leaves Count at zero, so the
				// next read builds again.
				if (runtimeLanguages.Count == 0 && (baselanguages != null || streamReader != null))
					runtimeLanguages = ConfLanguage.GenRuntimeLanguages();
				// Returns the store itself, not a copy, so a caller that edits it changes what
				// every later read sees.
				return runtimeLanguages;
			}
			// Assigning replaces the store outright. An empty dictionary makes the next get
			// rebuild it; null makes the getter's Count test throw NullReferenceException.
			set { runtimeLanguages = value; }
		}
		/// <summary>
		/// False until the first BroadcastLoaded. That call reads it to decide that the load is the
		/// first one, then sets it, and IsLoaded reports it.
		/// </summary>
		private static bool loaded;

		/// <summary>
		/// Base-type dictionaries with no FFData of their own. Each collects the rows of every
		/// table whose FFData map names its value type: homelanddecorations gets the rows of both
		/// homelanddecorationitems and homelanddecorationpapers. Because the value type is the base
		/// type, Get&lt;ConfHomeLandDecorationBase&gt;(id) finds a row whichever sub table it came
		/// from.
		/// </summary>
		public static ObjectDictionary<int, ConfHomeLandDecorationBase> homelanddecorations = new ObjectDictionary<int, ConfHomeLandDecorationBase>();
		/// <summary>
		/// Filled from every table with map = typeof(ConfItem), such as itemcards, itemgems and
		/// itemtreasures, so an item id resolves here without knowing its kind. Item-like tables
		/// without that map, such as itemdungeongroups, itemgemsuits or itemobtainpaths, do not
		/// feed it.
		/// </summary>
		public static ObjectDictionary<int, ConfItem> items = new ObjectDictionary<int, ConfItem>();
		/// <summary>
		/// Gathers monsterpresents and talknpcpresents, the two tables mapped to
		/// NPCPresentTemplate.
		/// </summary>
		public static ObjectDictionary<int, global::Metadata.NPCPresentTemplate> npcpresents = new ObjectDictionary<int, global::Metadata.NPCPresentTemplate>();
		/// <summary>
		/// Gathers monsters and talkingnpcs, the tables mapped to NPCTemplate, so
		/// Get&lt;global::Metadata.NPCTemplate&gt;(id) reaches monsters and talking NPCs alike.
		/// </summary>
		public static ObjectDictionary<int, global::Metadata.NPCTemplate> npcs = new ObjectDictionary<int, global::Metadata.NPCTemplate>();
		/// <summary>
		/// Gathers only the shop tables whose map is ConfShopItem: shopchesses, shopherotrials,
		/// shophides, shopitems, shoppromotions, shoptowers and shopweddings. Other shop tables
		/// such as shoparenas, shopfactions or shoppets are found only in their own field.
		/// </summary>
		public static ObjectDictionary<int, ConfShopItem> shops = new ObjectDictionary<int, ConfShopItem>();
		/// <summary>
		/// Gathers fighttutorials and systemtutorials, the two tables mapped to ConfTutorial.
		/// </summary>
		public static ObjectDictionary<int, ConfTutorial> tutorials = new ObjectDictionary<int, ConfTutorial>();

		/// <summary>
		/// Single-object table with no id. It is fetched with Get&lt;T&gt;() or located by
		/// GetFieldForType through its exact field type.
		/// </summary>
		[FFData] public static ConfAboutInfoConst aboutinfoconst;
		/// <summary>
		/// Keyed by ModuleName rather than int, so rows are read with Get_E&lt;ModuleName,
		/// ConfAccess&gt;. In the reflection fallback of Get&lt;ConfAccess&gt;(int), this field is
		/// found but the as-cast to ObjectDictionary&lt;int, ConfAccess&gt; gives null, so that
		/// path only tries the stream reader.
		/// </summary>
		[FFData(key = "module")] [LuaConf(false)] public static ObjectDictionary<ModuleName, ConfAccess> accesscontrols;
		[FFData] [LuaConf(false)] public static ConfFunctionMaskConst accessfunctionmaskconst;
		[FFData] public static ObjectDictionary<int, ConfAccessRecommend> accessrecommends;
		[FFData] public static ObjectDictionary<int, ConfAchievementForOutside> achievementforoutsides;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfAchievementLevel> achievementlevels;
		[FFData] public static ObjectDictionary<int, ConfAchievementTaskTab> achievementtasktabs;
		[FFData] public static global::Metadata.ConfAchievementText achievementtext;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfActivity> activities;
		[FFData] public static ConfActivityAppealList activityappeallist;
		[FFData] public static ObjectDictionary<int, ConfActivityPointAward> activitypointawards;
		[FFData] public static ObjectDictionary<int, ConfAddtionalSubShop> addtionalsubshops;
		[FFData] public static ObjectDictionary<int, global::Metadata.AffixMonsterTemplate> affixmonsters;
		[FFData] public static ObjectDictionary<int, ConfAffixSkillDB> affixskilldbs;
		[FFData] public static ObjectDictionary<int, global::Metadata.AITemplate> ai;
		[FFData] public static ConfAlertMessageConst alertmessageconst;
		[FFData] public static ObjectDictionary<int, ConfAlertMessage> alertmessages;
		[FFData] public static ObjectDictionary<int, Anim.Config.AnimTemplate> animations;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, Anim.Config.AnimOverrideConfig> animoverrideconfigs;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfAppStoreAudit> appstoreaudits;
		[FFData] public static ObjectDictionary<int, global::Metadata.AreaUnitTemplate> areas;
		[FFData] public static ConfArenaConst arenaconst;
		[FFData(key = "min_rank")] public static ObjectDictionary<int, ConfArenaEveryDayReward> arenaeverydayrewards;
		[FFData] public static ObjectDictionary<int, ConfArenaHighRankingReward> arenahighrankingrewards;
		[FFData] public static ObjectDictionary<int, ConfArenaUIItemLocalPosition> arenauiitemlocalpositions;
		/// <summary>
		/// Array tables have no id. Get_E and GetDictFieldForType never match them, so callers read
		/// the field whole or locate it with GetFieldForType(typeof(ConfAttrDisplayRule[])).
		/// </summary>
		[FFData] public static ConfAttrDisplayRule[] attrdisplayrules;
		[FFData] public static ObjectDictionary<int, ConfAttributeSet> attributesets;
		[FFData] public static ConfAudioConst audioconst;
		[FFData] public static ObjectDictionary<int, ConfAudioLanguage> audiolanguages;
		[FFData] public static ObjectDictionary<int, ConfAudio> audiopcks;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfAugite> augites;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfAugiteStar> augitestars;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfAugiteTrial> augitetrails;
		[FFData] public static ConfBagConst bagconst;
		[FFData] public static ObjectDictionary<int, ConfBag> bags;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfBagShow> bagshows;
		[FFData] [LuaConf(true)] public static Anim.Config.ConfBarrageConst  barrageconst;
		/// <summary>
		/// While this table is non-null, the languages getter may build the runtime locale map even
		/// after the stream reader is gone.
		/// </summary>
		[FFData] public static ObjectDictionary<int, ConfLanguage> baselanguages;
		[FFData] public static ObjectDictionary<int, ConfBigNumAbbreLocale> bignumabbrelocales;
		[FFData] public static ObjectDictionary<int, ConfBigNumAbbreRule> bignumabbrerules;
		[FFData] public static ConfBillingConst billingconst;
		[FFData] public static ObjectDictionary<int, ConfBossAnim> bossanims;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfBountyMissionBonusOfLevel> bountymissionawards;
		[FFData] public static ConfBountyMissionConst bountymissionconst;
		[FFData] public static ObjectDictionary<int, ConfBountyMissionMainData> bountymissions;
		[FFData(key = "star_level")] public static ObjectDictionary<int, ConfBountyMissionLevelWeight> bountymissionweights;
		[FFData] public static ObjectDictionary<int, ConfBuff> buffs;
		[FFData] public static ObjectDictionary<int, ConfBuffType> bufftypes;
		/// <summary>
		/// Keyed by BugType. Get_E&lt;BugType, ConfBugReport&gt; reaches the dictionary; on a miss,
		/// the stream reader is asked for the enum's value as converted by Convert.ToInt32.
		/// </summary>
		[FFData(key = "type")] public static ObjectDictionary<BugType, ConfBugReport> bugreports;
		[FFData] public static ObjectDictionary<int, global::Metadata.CameraAreaUnitTemplate> cameraareas;
		[FFData] public static ConfCaptainConst captainconst;
		[FFData] public static ObjectDictionary<int, ConfCaptainElementResonance> captainelementresonances;
		[FFData] public static ObjectDictionary<int, ConfCaptainGradeLevelUpAttribute> captaingradelevelupattributes;
		[FFData] public static ObjectDictionary<int, ConfCaptainGradeLevelUpExp> captaingradelevelupexps;
		[FFData] public static ObjectDictionary<int, ConfCaptainGrade> captaingrades;
		[FFData(key = "grade")] public static ObjectDictionary<int, ConfCaptainRebornCost> captainreborncosts;
		[FFData] public static ObjectDictionary<int, ConfCaptainTitle> captaintitles;
		[FFData] public static ObjectDictionary<int, ConfCaptainUpgrade> captainupgrades;
		[FFData] public static ObjectDictionary<int, ConfCardBonus> cardbonuses;
		[FFData] public static ConfCardConst cardconst;
		[FFData] public static ObjectDictionary<int, ConfCardExchangeGroup> cardexchangegroups;
		[FFData] public static ObjectDictionary<int, ConfCardSchedule> cardschedules;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfChangeCardElement> changecardelements;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfChannelDirectlyRebate> channeldirectlyrebates;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfChannelLevelRebate> channellevelrebates;
		[FFData] [LuaConf(true)] public static ConfChannelRebateConst channelrebateconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfChannelRechargeRebate> channelrechargerebates;
		[FFData] public static ObjectDictionary<int, ConfCharacterModel> charactermodels;
		[FFData] public static ObjectDictionary<int, ConfCharacterView> characterviews;
		[FFData] public static ObjectDictionary<int, ConfChargeChannel> chargechannels;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfChargeCommodity> chargecommidties;
		[FFData] public static ObjectDictionary<int, ConfChargeCommodityForATM> chargecommidtiesforatm;
		[FFData] public static ObjectDictionary<int, ConfChargeCommodityForGoogle> chargecommidtiesforgoogle;
		[FFData] public static ConfChargeConst chargeconst;
		[FFData] public static ConfChargeFirstBonus chargefirst;
		[FFData] public static ConfPlatformCharge chargeforplatform;
		[FFData] public static ObjectDictionary<int, ConfChargeGiftBag> chargegiftbags;
		[FFData] public static ObjectDictionary<int, ConfChargeGiftBagForATM> chargegiftbagsforatm;
		[FFData] public static ObjectDictionary<int, ConfChargeGiftBagForGoogle> chargegiftbagsforgoogle;
		[FFData] public static ConfChargeMonthCardConst chargemonthcardconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfChargeMonthlyRankingAward> chargemonthlyrankingawards;
		[FFData] public static ConfChargePromotionConst chargepromotionconst;
		[FFData] public static ObjectDictionary<int, ConfChargePromotion> chargepromotions;
		[FFData] public static ConfChargeRecommendGiftBag chargerecommendbags;
		[FFData] public static ConfChargeSpecialDisplay chargespecialdisplay;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfChargeWeeklyRankingAward> chargeweeklyrankingawards;
		[FFData] public static ObjectDictionary<int, ConfChatBubbleStyle> chatbubblestyles;
		/// <summary>
		/// Keyed by ChatChannel, so an int id passed to Get&lt;ConfChatMain&gt;(int) never matches
		/// this dictionary and only the stream reader is tried.
		/// </summary>
		[FFData(key = "chat_channel")] public static ObjectDictionary<ChatChannel, ConfChatMain> chatchannels;
		[FFData] public static ConfChatConst chatconst;
		[FFData] public static ObjectDictionary<int, ConfChatEmoticon> chatemoticons;
		[FFData] public static ConfCity city;
		[FFData] public static ConfClientConst clientconst;
		/// <summary>
		/// Keyed by CmdID although FFData names no key. regulations also holds ConfRegulation rows
		/// under CmdID, but GetDictFieldForType separates the two by value type.
		/// </summary>
		[FFData] public static ObjectDictionary<CmdID, ConfCmd> cmds;
		[FFData] public static global::Metadata.ConfCollisionConst collisionconst;
		[FFData] public static ConfCommonConst commonconst;
		[FFData] public static ObjectDictionary<int, ConfCommonEmoticon> commonemoticons;
		[FFData] public static global::Metadata.ConfCoopBattleConst coopbattleconst;
		[FFData] [LuaConf(true)] public static ConfCrossServerConst crossserverconst;
		[FFData] public static ConfCrystalTransportConst crystaltransportconst;
		[FFData(key = "minRank")] public static ObjectDictionary<int, ConfCrystalTransportRankReward> crystaltransportrankrewards;
		[FFData] public static ObjectDictionary<int, ConfCurrency> currencies;
		[FFData] public static ConfCurrencyConst currencyconst;
		[FFData] public static ObjectDictionary<int, ConfCycleTask> cycletasks;
		[FFData] public static ObjectDictionary<int, ConfDailyDungeon> dailydungeons;
		[FFData] public static ObjectDictionary<int, ConfDailyPlay> dailyplays;
		[FFData] public static ObjectDictionary<int, ConfDailyTasksGift> dailytasksgifts;
		[FFData] public static ObjectDictionary<int, ConfDailyTaskTab> dailytasktabs;
		[FFData] public static ConfDamageFormulaConst damageformulaconst;
		[FFData] public static global::Metadata.ConfDamageNumber damagenumber;
		[FFData] public static ConfDetailAttrDisplay detailattrdisplay;
		[FFData] public static global::Metadata.DevelopmentConfig devconfig;
		[FFData] public static ConfDialogConst dialogconst;
		[FFData] public static ObjectDictionary<int, ConfDialogueDB> dialoguedbs;
		[FFData] public static ObjectDictionary<int, ConfDialogue> dialogues;
		[FFData] public static ObjectDictionary<int, ConfMultiGroupDrop> dropmultigroups;
		[FFData] public static ObjectDictionary<int, ConfMultiDrop> dropmultis;
		[FFData] public static ObjectDictionary<int, ConfDrop> drops;
		[FFData] public static ObjectDictionary<int, ConfDungeonChapter> dungeonchapters;
		[FFData] public static ConfDungeonClassify dungeonclassify;
		[FFData] public static ConfDungeonConst dungeonconst;
		[FFData] public static ObjectDictionary<int, ConfDungeonMoneyDrop> dungeondropmoneys;
		[FFData(key = "level_difference")] public static ObjectDictionary<int, ConfDungeonLevelRepress> dungeonlevelrepress;
		[FFData] public static ObjectDictionary<int, ConfDungeonMoneyExpDropFactor> dungeonmoneyexpdropfactors;
		[FFData] public static ObjectDictionary<int, ConfDungeonRole> dungeonroles;
		[FFData] public static ObjectDictionary<int, ConfDungeon> dungeons;
		[FFData] public static ConfDungeonValidateConst dungeonvalidateconst;
		[FFData] public static ObjectDictionary<int, ConfEffectSequence> effectsequenece;
		[FFData] [LuaConf(false)] public static ConfRalvilorPhoneBindConst efunbindconst;
		[FFData] [LuaConf(false)] public static ConfEidolonAdventConst eidolonadventconst;
		[FFData] public static ConfEidolonConst eidolonconst;
		[FFData] public static ObjectDictionary<int, ConfEidolonCouple> eidoloncouples;
		[FFData(key = "coins_spent")] public static ObjectDictionary<int, ConfEidolonCumulatedCoinsDamage> eidoloncumulatedcoinsdamages;
		[FFData] public static ObjectDictionary<int, ConfEidolonLevel> eidolonlevels;
		[FFData] public static ObjectDictionary<int, ConfEidolon> eidolons;
		[FFData(key = "eidolon_id")] public static ObjectDictionary<int, ConfEidolonSkillSet> eidolonskillsets;
		[FFData] public static ObjectDictionary<int, ConfEndlessChallengeBuff> endlesschallengebuffs;
		[FFData] public static ConfEndlessChallengeConst endlesschallengeconst;
		[FFData] public static ObjectDictionary<int, ConfEndlessChallengeMain> endlesschallengemains;
		[FFData] public static ObjectDictionary<int, ConfEndlessChallengeStarAward> endlesschallengestarawards;
		[FFData] public static ConfEnv env;
		[FFData] public static ConfEquipConst equipconst;
		[FFData] public static ObjectDictionary<int, ConfEquipmentAlchemy> equipmentalchemys;
		[FFData] public static ObjectDictionary<int, ConfEquipmentLottery> equipmentlotteries;
		[FFData] public static ConfEquipmentLotteryConst equipmentlotteryconst;
		[FFData] public static ObjectDictionary<int, ConfEquipmentLotteryProbability> equipmentlotteryprobabilities;
		[FFData] public static ConfEquipmentRecommend equipmentrecommends;
		[FFData] public static ConfEquipmentRefineResonance[] equipmentrefineresonances;
		[FFData] public static ObjectDictionary<int, ConfEquipmentRefine> equipmentrefines;
		[FFData] public static ObjectDictionary<int, ConfEquipmentStarLevelUp> equipmentstarlevelups;
		[FFData] public static ConfEquipmentStrengthenResonance[] equipmentstrengthenresonances;
		[FFData] public static ObjectDictionary<int, ConfEquipmentStrengthen> equipmentstrengthens;
		[FFData] public static ObjectDictionary<int, ConfEquipmentSuit> equipmentsuits;
		[FFData] public static ObjectDictionary<int, ConfExploreAttackAward> exploreattackawards;
		[FFData] public static ConfExploreConst exploreconst;
		[FFData] public static ObjectDictionary<int, ConfExploreDefenceLoss> exploredefencelosses;
		[FFData] public static ObjectDictionary<int, ConfExploreMatchEnemy> explorematchenemies;
		[FFData] public static ObjectDictionary<int, ConfExploreSwitchEnemy> exploreswitchenemies;
		[FFData] public static ConfExternalSysConst externalsysconst;
		[FFData] public static ConfExtraResource extraresources;
		[FFData] public static ConfFactionAircraftDisplay factionaircraftdisplay;
		[FFData] public static ObjectDictionary<int, ConfFactionBadgeSpriteBackground> factionbadgebackgrounds;
		[FFData] public static ObjectDictionary<int, ConfFactionBadgeSpriteForeground> factionbadgeforegrounds;
		[FFData] public static ConfFactionBossConst factionbossconst;
		[FFData] public static ConfFactionConst factionconst;
		[FFData] public static ConfFactionDiamondGamblingConst factiondiamondgamblingconst;
		/// <summary>
		/// Keyed by the FactionDonationLevel enum. For Get_E&lt;FactionDonationLevel,
		/// ConfFactionDonation&gt;(level), Convert.ToInt32 turns the level into the int that the
		/// stream reader is asked for.
		/// </summary>
		[FFData(key = "level")] public static ObjectDictionary<FactionDonationLevel, ConfFactionDonation> factiondonations;
		[FFData(key = "facility_type")] public static ObjectDictionary<FactionFacilityType, ConfFactionFacility> factionfacilities;
		[FFData(key = "quality")] public static ObjectDictionary<int, ConfFactionGamblingAwardQuality> factiongamblingawardqualitys;
		[FFData(key = "sector_id")] public static ObjectDictionary<int, ConfFactionGamblingAwardWeighting> factiongamblingawardweightings;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfFactionLevel> factionlevels;
		[FFData(key = "hierarchy")] public static ObjectDictionary<FactionMemberHierarchy, ConfFactionMemberAuthority> factionmemberauthorities;
		[FFData] [LuaConf(true)] public static ConfFactionReinforceConst factionreinforceconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFactionReinforceSalary> factionreinforcesalarys;
		[FFData] public static ConfFactionResearchConst factionresearchconst;
		[FFData] public static ObjectDictionary<int, ConfFactionResearchTech> factionresearchtechs;
		[FFData] public static ConfRestaurantBonus[] factionrestaurantbonuses;
		[FFData] public static ConfFactionRestaurantConst factionrestaurantconst;
		[FFData(key = "restaurant_level")] public static ObjectDictionary<int, ConfRestaurantLevelEffect> factionrestauranteffects;
		/// <summary>
		/// Keyed by EGoodsType, like itemsupplementrecommemdations. Their value types differ, so a
		/// lookup by ConfRestaurantMessage lands here and never on the other table.
		/// </summary>
		[FFData(key = "type")] public static ObjectDictionary<EGoodsType, ConfRestaurantMessage> factionrestaurantmessages;
		[FFData] public static ObjectDictionary<int, ConfFactionRoutineDungeonChapter> factionroutinedungeonchapters;
		[FFData] public static ConfFactionRoutineDungeonConst factionroutinedungeonconst;
		[FFData(key = "faction_level")] public static ObjectDictionary<int, ConfFactionRoutineDungeonRewardCountDistribution> factionroutinedungeonrewardcountdistributions;
		[FFData] public static ObjectDictionary<int, ConfFactionWarAchievement> factionwarachievements;
		[FFData(key = "areaType")] public static ObjectDictionary<FactionWarAreaType, ConfFactionWarArea> factionwarareas;
		/// <summary>
		/// Shares its key with factionwarattackcountscores on the next line. Each is still found
		/// separately, because lookups match on the value type and not on the key.
		/// </summary>
		[FFData(key = "attackCount")] public static ObjectDictionary<int, ConfFactionWarAttackCountCost> factionwarattackcountcosts;
		[FFData(key = "attackCount")] public static ObjectDictionary<int, ConfFactionWarAttackCountScore> factionwarattackcountscores;
		[FFData] public static ObjectDictionary<int, ConfFactionWarCity> factionwarcities;
		[FFData] public static ConfFactionWarConst factionwarconst;
		[FFData(key = "groupType")] public static ObjectDictionary<FactionWarGroupType, ConfFactionWarFactionReward> factionwarfactionrewards;
		[FFData] public static ObjectDictionary<int, ConfFactionWarMap> factionwarmaps;
		[FFData(key = "groupType")] public static ObjectDictionary<FactionWarGroupType, ConfFactionWarPersonalReward> factionwarpersonalrewards;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFakeActivity> fakeactivities;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, Anim.Config.ConfFakeBarrage> fakebarrages;
		[FFData(key = "serverid")] public static ObjectDictionary<int, ConfFakeCharge> fakecharges;
		[FFData] [LuaConf(true)] public static ConfFaq faq;
		[FFData] public static ObjectDictionary<int, ConfFarmArea> farmareas;
		[FFData] public static ConfFarmConst farmconst;
		[FFData] public static ObjectDictionary<int, ConfFeature> features;
		[FFData] public static global::Metadata.ConfFight fight;
		[FFData] public static global::Metadata.ConfFightPeakArenaConst fightpeakarenaconst;
		[FFData(key = "eidolon_id")] public static ObjectDictionary<int, ConfFightPowerEidolonLevelParam> fightpowereidolonlevelparams;
		[FFData] public static ConfFightPowerGrade fightpowergrades;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFightPowerMonthlyRankingAward> fightpowermonthlyrankingawards;
		[FFData(key = "skill_slot_index")] public static ObjectDictionary<int, ConfFightPowerSkillLevelParam> fightpowerskilllevelparams;
		[FFData] public static ConfFightPowerSkillLevelRatioConst fightpowerskilllevelratioconst;
		[FFData] public static ObjectDictionary<int, global::Metadata.ConfFightPowerToMonsterLevel> fightpowertomonsterlevels;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFightPowerWeeklyRankingAward> fightpowerweeklyrankingawards;
		[FFData] public static ConfFightSettingConst fightsettingconst;
		/// <summary>
		/// Rows here are also gathered into tutorials through the ConfTutorial map;
		/// Get&lt;ConfFightTutorial&gt;(id) finds this field by its own value type.
		/// </summary>
		[FFData(map = typeof(ConfTutorial))] public static ObjectDictionary<int, ConfFightTutorial> fighttutorials;
		[FFData] public static ConfFlopAward[] flopawards;
		[FFData] [LuaConf(false)] public static ConfFlowerConst flowerconst;
		[FFData] [LuaConf(false)] public static ConfFlower[] flowers;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneBackShopConst> fortunebackshopconsts;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneBackShopItem> fortunebackshopitems;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneCatWave> fortunecatwaves;
		[FFData] public static ObjectDictionary<int, ConfFortuneCellphoneBindAward> fortunecellphonebindawards;
		[FFData] public static ConfFortuneCellphoneConst fortunecellphonebindconst;
		[FFData] [LuaConf(false)] public static ConfFortuneConst fortuneconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneContinuousRechargeAward> fortunecontinuousrechargeawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneCumulativeCharge> fortunecumulativechargeawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneDailyTarget> fortunedailytargets;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneDiscountShop> fortunediscountshops;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneDoubleAward> fortunedoubleawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneDrawHeroAward> fortunedrawheroawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneDrawHeroConst> fortunedrawheroconsts;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfDrawHeroEliteRankingList> fortunedrawheroeliterankinglists;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfDrawHeroNormalRankingList> fortunedrawheronormalrankinglists;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneDrawHeroWordExp> fortunedrawherowordexps;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneFeature> fortunefeatures;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneFestivalHappyBox> fortunefestivalhappyboxs;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneFestivalHappyConst> fortunefestivalhappyconsts;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneFestivalHappyRecord> fortunefestivalhappyrecords;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneFestivalHappyTable> fortunefestivalhappytables;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneFestival> fortunefestivals;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneFestivalTaskInfo> fortunefestivaltaskinfos;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneFestivalTask> fortunefestivaltasks;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneGroupBuyingItem> fortunegroupbuyingitems;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneGroupBuying> fortunegroupbuyings;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneGroupBuyingScoreAward> fortunegroupbuyingscoreawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneGrowFundAward> fortunegrowfundawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneGrowFundConst> fortunegrowfundconsts;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneGrowFundFakeData> fortunegrowfundfakedatas;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneGrowFundServerAward> fortunegrowfundserverawards;
		[FFData] [LuaConf(true)] public static ConfFortuneJoyCardConst fortunejoycardconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneJoyCardDeck> fortunejoycarddecks;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneJoyCardFlopCost> fortunejoycardflopcosts;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneJoyCardFlopSequence> fortunejoycardflopsequences;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward> fortunejoycardhardrankingawards;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward> fortunejoycardnormalrankingawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneJoyCardPointAward> fortunejoycardpointawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneJoyCardPreviewAward> fortunejoycardpreviewawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneJoyCardShuffleAnim> fortunejoycardshuffleanims;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneJoyCardShuffleControlPoint> fortunejoycardshufflecontrolpoints;
		[FFData] [LuaConf(false)] public static ConfFortuneLuckyBoardConst fortuneluckyboardconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneLuckyBoardDiceAmountCost> fortuneluckyboarddiceamountcosts;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfLuckyBoardEliteRankingList> fortuneluckyboardeliterankinglists;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneLuckyBoardFunction> fortuneluckyboardfunctions;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfLuckyBoardGridBonusChangeSituation> fortuneluckyboardgridbonuschangesituations;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfLuckyBoardGridChangeSituation> fortuneluckyboardgridchangesituations;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneLuckyBoardGrid> fortuneluckyboardgrids;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneLuckyBoardLapReward> fortuneluckyboardlaprewards;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfLuckyBoardNormalRankingList> fortuneluckyboardnormalrankinglists;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneLuHanFlowerAward> fortuneluhanflowerawards;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward> fortuneluhanflowerrankingawards;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneLuHanFlower> fortuneluhanflowers;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneLuHanFlowerTalk> fortuneluhanflowerstalks;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneLuxurySignIn> fortuneluxurysignins;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneMondayHome> fortunemondayhomes;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneMonthlySignIn> fortunemonthlysignins;
		[FFData] [LuaConf(true)] public static ConfFortuneNewbieGiftConst fortunenewbiegiftconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneOnlineAwardConst> fortuneonlineawardconsts;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneOnlineAward> fortuneonlineawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortunePromotionBox> fortunepromotionboxes;
		[FFData] [LuaConf(true)] public static ConfFortunePromotionConst fortunepromotionconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortunePromotionTask> fortunepromotiontasks;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneQuestionBonus> fortunequestionbonuses;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneQuestionConst> fortunequestionconsts;
		[FFData] public static ObjectDictionary<int, ConfFortuneQuestionnaire> fortunequestionnaires;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneQuestion> fortunequestions;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneRankingListAward> fortunerankinglistawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneRebateDurative> fortunerebateduratives;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneSecondLoginAward> fortunesecondloginawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneServerOpenBox> fortuneserveropenboxes;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneServerOpenRecord> fortuneserveropenrecords;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneServerOpenTable> fortuneserveropentables;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneShare> fortuneshares;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneSignInAward> fortunesigninawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneSingleChargeReturn> fortunesinglechargereturns;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneSpiritTake> fortunespirittakes;
		[FFData] [LuaConf(true)] public static ConfFortuneStarPraiseConst fortunestarpraiseconst;
		[FFData] public static ConfFortuneTipsConst fortunetipsconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfFortuneTripleDungeon> fortunetripledungeons;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfFortuneWorldBoss> fortuneworldbosses;
		[FFData] [LuaConf(false)] public static ConfFriendConst friendconst;
		[FFData] public static ObjectDictionary<int, ConfFriendDungeonBonus> frienddungeonbonuses;
		[FFData(key = "animId")] [LuaConf(true)] public static ObjectDictionary<Int32, ConfFriendPhotoAnimation> friendphotoanimations;
		[FFData(key = "quality")] public static ObjectDictionary<Int32, ConfFurnaceBaseEquipDec> furnacebaseequipdecs;
		[FFData] [LuaConf(false)] public static ObjectDictionary<Int32, ConfFurnaceCapability> furnacecapabilities;
		[FFData] public static ConfFurnaceConst furnaceconst;
		[FFData(key = "quality")] public static ObjectDictionary<Int32, ConfFurnaceGemRebornCost> furnacegemreborncosts;
		[FFData(key = "hero_grade")] public static ObjectDictionary<Int32, ConfFurnaceHeroRebornCost> furnaceheroreborncosts;
		[FFData] [LuaConf(true)] public static ObjectDictionary<Int32, ConfFurnaceLuaItem> furnaceluaitems;
		[FFData(key = "quality")] [LuaConf(true)] public static ObjectDictionary<Int32, ConfFurnaceSuperweaponRebornCost> furnacesuperweaponcosts;
		[FFData(key = "refine_level")] public static ObjectDictionary<Int32, ConfFurnaceTreasureRebornCost> furnacetreasurereborncosts;
		[FFData] public static ObjectDictionary<int, global::Metadata.GadgetTemplate> gadgets;
		[FFData] [LuaConf(false)] public static ObjectDictionary<Int32, ConfGallery> galleries;
		[FFData] [LuaConf(false)] public static ConfGalleryConst galleryconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<Int32, ConfGalleryItem> galleryitems;
		[FFData] public static ObjectDictionary<Int32, ConfGemLottery> gemlotteries;
		[FFData] public static ConfGemLotteryConst gemlotteryconst;
		[FFData] public static ObjectDictionary<Int32, ConfGemLotteryProbability> gemlotteryprobabilities;
		[FFData(key = "qualification")] public static ObjectDictionary<Int32, ConfGemQualificationCfg> gemqualificationcfgs;
		[FFData] public static ConfGemRecommend gemrecommends;
		[FFData] public static ConfGemStrengthenResonance[] gemstrengthenresonances;
		[FFData] public static ConfGfxEffect gfxeffects;
		[FFData(key = "minor_id")] [LuaConf(true)] public static ObjectDictionary<Int32, ConfGiftCode> giftcodes;
		[FFData] public static ObjectDictionary<Int32, ConfGiftGuaranteedBonuses> giftguaranteedbonuseses;
		[FFData] public static ConfGovConst govconst;
		[FFData(key = "fight_power_level")] public static ObjectDictionary<Int32, ConfGrowAdvice> growadvices;
		[FFData] public static ObjectDictionary<Int32, ConfGrowAdviceStarTip> growadvicestartips;
		[FFData(key = "fight_power_level")] public static ObjectDictionary<Int32, ConfGrowAdviceTarget> growadvicetargets;
		/// <summary>
		/// Derived lookup that BeforeBinaryExport fills from ConfHeroTrialLevel just before export.
		/// As a plain Dictionary rather than an ObjectDictionary, it is outside the reach of Get_E
		/// and GetObjectDictForType and must be read from the field.
		/// </summary>
		[FFData] public static Dictionary<int, int> heroTrialChapDungeonToLevel;
		/// <summary>
		/// List table with no keyed lookup. GetFieldForType finds it only through the exact type
		/// List&lt;ConfHeroAssistFightPowerResonance&gt;.
		/// </summary>
		[FFData] public static List<ConfHeroAssistFightPowerResonance> heroassistfightpowerresonances;
		[FFData] public static List<ConfHeroAssistResonance> heroassistresonances;
		[FFData] public static ObjectDictionary<Int32, ConfHeroAssistTroop> heroassisttroops;
		[FFData] public static ObjectDictionary<Int32, ConfHeroAttributeBase> heroattributebases;
		[FFData] public static ConfHeroAttributeDefaultConst heroattributedefaultconst;
		[FFData] public static ObjectDictionary<int, ConfHeroAttributeUpgrade> heroattributeupgrades;
		[FFData] public static ObjectDictionary<int, ConfHeroAwakenArea> heroawakenareas;
		[FFData] public static ObjectDictionary<int, ConfHeroAwakenJoint> heroawakenjoints;
		[FFData] public static ObjectDictionary<int, ConfHeroAwakenPage> heroawakenpages;
		[FFData] public static ConfHeroConst heroconst;
		[FFData] public static ObjectDictionary<int, ConfHeroElement> heroelements;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfHero> heroes;
		[FFData] public static ConfHeroFashionConst herofashionconst;
		[FFData] public static ObjectDictionary<int, ConfHeroFashionGallery> herofashiongalleries;
		[FFData] public static ObjectDictionary<int, ConfHeroFashion> herofashions;
		[FFData] public static ObjectDictionary<int, ConfHeroFashionStrengthen> herofashionstrengthens;
		[FFData] public static ObjectDictionary<int, ConfHeroGrade> herogrades;
		[FFData] public static ObjectDictionary<int, ConfHeroLottery> herolotteries;
		[FFData] public static ConfHeroLotteryConst herolotteryconst;
		[FFData] public static List<ConfHeroLotteryCost> herolotterycosts;
		[FFData] public static ObjectDictionary<int, ConfHeroLotteryProbability> herolotteryprobabilities;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfHeroPotentialAttributeLib> heropotentialattributelibs;
		[FFData] [LuaConf(false)] public static ConfHeroPotentialConst heropotentialconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfHeroPotentialLotteryProbability> heropotentiallotterprobabilities;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfHeroPotentialUnlock> heropotentialunlocks;
		[FFData(key = "quality")] public static ObjectDictionary<int, ConfHeroQualityRule> heroqualityrules;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfHeroRelation> herorelations;
		[FFData(key = "grade")] public static ObjectDictionary<int, ConfHeroShift> heroshifts;
		[FFData] public static ObjectDictionary<int, ConfHeroSkillLevelUpConstraint> heroskilllevelupconstraints;
		[FFData] public static ObjectDictionary<int, ConfHeroSkillLeveUpCost> heroskilllevelupcosts;
		[FFData(key = "skillId")] public static ObjectDictionary<int, ConfHeroSkillLevelUp> heroskilllevelups;
		[FFData] public static ObjectDictionary<int, ConfHeroStarAttr> herostarattrs;
		[FFData] public static ObjectDictionary<int, ConfHeroStar> herostars;
		[FFData(key = "chapter_id")] public static ObjectDictionary<int, ConfHeroTrialChapter> herotrialchapters;
		[FFData] public static ConfHeroTrialConst herotrialconst;
		[FFData(key = "level_id")] public static ObjectDictionary<int, ConfHeroTrialLevel> herotriallevels;
		[FFData(key = "level")] [LuaConf(true)] public static ObjectDictionary<int, ConfHomeLandBlackShopBuilding> homelandblackshopbuildings;
		[FFData] [LuaConf(true)] public static ConfHomeLandBossChallengeAward[] homelandbosschallengeawards;
		[FFData] [LuaConf(false)] public static ConfHomeLandBossConst homelandbossconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfHomeLandBoss> homelandbosses;
		[FFData] [LuaConf(true)] public static ConfHomeLandBossKillAward[] homelandbosskillawards;
		[FFData(key = "level")] [LuaConf(true)] public static ObjectDictionary<int, ConfHomeLandDecorationCenterBuilding> homelanddecorationcenterbuildings;
		[FFData] [LuaConf(true)] public static ConfHomeLandDecorationConst homelanddecorationconst;
		/// <summary>
		/// Rows also land in homelanddecorations, together with those of homelanddecorationpapers,
		/// so the ids of both sub tables meet in that one base dictionary.
		/// </summary>
		[FFData(map = typeof(ConfHomeLandDecorationBase))] [LuaConf(false)] public static ObjectDictionary<int, ConfHomeLandDecorationItem> homelanddecorationitems;
		[FFData(map = typeof(ConfHomeLandDecorationBase))] [LuaConf(false)] public static ObjectDictionary<int, ConfHomeLandDecorationPaper> homelanddecorationpapers;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfHomeLandDecorationValue> homelanddecorationvalues;
		[FFData] [LuaConf(true)] public static ConfHomeLandFarmConst homelandfarmconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfHomeLandFarmRandEvent> homelandfarmrandevents;
		[FFData(key = "level")] [LuaConf(true)] public static ObjectDictionary<int, ConfHomeLandHeroTrainingBuilding> homelandherotrainingbuildings;
		[FFData] [LuaConf(true)] public static ConfHomeLandHeroTrainingConst homelandherotrainingconst;
		[FFData(key = "level")] [LuaConf(false)] public static ObjectDictionary<int, ConfHomeLandMainBuilding> homelandmainbuildings;
		[FFData(key = "level")] [LuaConf(true)] public static ObjectDictionary<int, ConfHomeLandPetTrainingBuilding> homelandpettrainingbuildings;
		[FFData] [LuaConf(true)] public static ConfHomeLandPetTrainingConst homelandpettrainingconst;
		[FFData] [LuaConf(false)] public static ConfHomeLandSceneConst homelandsceneconst;
		[FFData(key = "level")] [LuaConf(true)] public static ObjectDictionary<int, ConfHomeLandWishingBottleBuilding> homelandwishingbottlebuildings;
		[FFData] [LuaConf(true)] public static ConfHomeLandWishingBottleConst homelandwishingbottleconst;
		[FFData(key = "name")] public static ObjectDictionary<GfxEffectType, ConfIconEffect> iconeffects;
		[FFData(key = "incident_type")] public static ObjectDictionary<int, ConfIncidentType> incidenttypes;
		[FFData] public static ObjectDictionary<int, ConfEnemyInvasionChapterProbability> invasionchapterprobabilities;
		[FFData] [LuaConf(false)] public static ConfEnemyInvasionConst invasionconst;
		[FFData] public static ConfEnemyInvasionProbability[] invasionprobabilities;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfEnemyInvasion> invasions;
		/// <summary>
		/// First of the tables mapped to ConfItem. Every row here can also be reached through items
		/// under the same id.
		/// </summary>
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemAddValue> itemaddvalues;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemAugiteFragment> itemaugitefragments;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemCaptain> itemcaptains;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemCard> itemcards;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemChangeCard> itemchangecards;
		[FFData] public static ConfItemConst itemconst;
		/// <summary>
		/// Not mapped to ConfItem, unlike itemdungeons on the next line, so its rows stay only in
		/// this field.
		/// </summary>
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfItemDungeonGroup> itemdungeongroups;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemDungeon> itemdungeons;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemEquipmentFragment> itemequipmentfragments;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemEquipmentRefineStone> itemequipmentrefinestones;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemEquipment> itemequipments;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemEXPMedicine> itemexpmedicines;
		/// <summary>
		/// Mapped to ConfItem even though its row type is ConfFactionWarCityBuff, so these buffs
		/// are found in items too. Get&lt;ConfFactionWarCityBuff&gt;(id) finds this field by its
		/// own value type instead.
		/// </summary>
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfFactionWarCityBuff> itemfactionwarbuffs;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemFeature> itemfeatures;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemFriendGift> itemfriendgifts;
		[FFData] public static ConfItemGemConst itemgemconst;
		/// <summary>
		/// Keyed by gem_level and not mapped to ConfItem, unlike itemgems below, so its rows stay
		/// only in this dictionary.
		/// </summary>
		[FFData(key = "gem_level")] public static ObjectDictionary<int, ConfItemGemLevelUp> itemgemlevelups;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemGem> itemgems;
		[FFData] public static ObjectDictionary<int, ConfItemGemSuit> itemgemsuits;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemGiftGuaranteed> itemgiftguaranteeds;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemGift> itemgifts;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemHeroFragment> itemherofragments;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemHomeLandSeed> itemhomelandseeds;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemMagic> itemmagics;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemNormal> itemnormals;
		[FFData] public static ObjectDictionary<int, ConfItemObtainPaths> itemobtainpaths;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemPetExpMedicine> itempetexpmedicines;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemPetFragment> itempetfragments;
		[FFData] [LuaConf(true)] public static ConfItemSuperWeaponConst itemsuperweaponconst;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemSuperWeaponFragment> itemsuperweaponfragments;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemSuperWeapon> itemsuperweapons;
		/// <summary>
		/// Keyed by EGoodsType, like factionrestaurantmessages. It is told apart from that table by
		/// its ConfItemSupplementRecommendation value type.
		/// </summary>
		[FFData(key = "type")] public static ObjectDictionary<EGoodsType, ConfItemSupplementRecommendation> itemsupplementrecommemdations;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemTreasureFragment> itemtreasurefragments;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemTreasureMapFragment> itemtreasuremapfragments;
		[FFData(map = typeof(ConfItem))] public static ObjectDictionary<int, ConfItemTreasure> itemtreasures;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemVirtual> itemvirtuals;
		[FFData(map = typeof(ConfItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfItemWeddingRingExp> itemweddingringexps;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfLevelUp> levelups;
		[FFData] public static ConfLoadingTexture loadingtexture;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfLoadingTips> loadingtips;
		[FFData] public static ObjectDictionary<int, ConfLocaleTime> localetimes;
		[FFData(key = "type")] public static ObjectDictionary<LocalRollMsgType, ConfLocalRollMsg> localrollmsgs;
		[FFData] public static ObjectDictionary<int, ConfLoginGift> logingifts;
		[FFData] public static ObjectDictionary<int, global::Metadata.ConfLootItem> loots;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, CALTAVIA.ConfShareLuHanAnim> luhananims;
		[FFData] [LuaConf(true)] public static ConfLuhanWhisper[] luhanwhispers;
		[FFData] public static ConfMailConst mailconst;
		[FFData(key = "type")] public static ObjectDictionary<int, ConfMail> mails;
		[FFData] public static ObjectDictionary<int, global::Metadata.MaterialTemplate> materials;
		[FFData] public static ObjectDictionary<int, global::Metadata.MiniMapTemplate> minimaps;
		[FFData] public static global::Metadata.ConfModelConst modelconst;
		[FFData] public static ObjectDictionary<int, ConfModelForDialogue> modelfordialogues;
		[FFData] public static ObjectDictionary<int, ConfModel> models;
		[FFData(key = "module")] public static ObjectDictionary<OpenAnimModule, ConfModuleOpenAnim> moduleopenanims;
		[FFData] public static ConfModuleUnlockRewardConst moduleunlockrewardconst;
		/// <summary>
		/// Long-keyed plain Dictionary. None of the Get methods reach it, because
		/// GetDictFieldForType matches only IObjectDictionary fields.
		/// </summary>
		[FFData] public static Dictionary<long, ConfDataMonsterAttOfLevel> monsterAttributeLevelId;
		[FFData] public static ConfMonsterAttributeMatchingTable monsterattributematchingtable;
		[FFData] public static ObjectDictionary<int, ConfMonsterAttributeRatio> monsterattributeratios;
		[FFData] public static ObjectDictionary<int, ConfMonsterAttribute> monsterattributes;
		[FFData] public static ObjectDictionary<int, global::Metadata.MonsterBirthPointTemplate> monsterbirthpoints;
		[FFData] public static ObjectDictionary<int, global::Metadata.MonsterGroupBirthPointTemplate> monstergroupbirthpoints;
		[FFData] public static ObjectDictionary<int, global::Metadata.MonsterLogicTemplate> monsterlogics;
		/// <summary>
		/// Also gathered into npcpresents, beside talknpcpresents.
		/// </summary>
		[FFData(map = typeof(global::Metadata.NPCPresentTemplate))] public static ObjectDictionary<int, global::Metadata.MonsterPresentTemplate> monsterpresents;
		/// <summary>
		/// Also gathered into npcs, beside talkingnpcs.
		/// </summary>
		[FFData(map = typeof(global::Metadata.NPCTemplate))] public static ObjectDictionary<int, global::Metadata.MonsterTemplate> monsters;
		[FFData] public static ConfMovie movie;
		[FFData] public static ConfMovieIntroConst movieintroconst;
		[FFData] public static ObjectDictionary<int, ConfNameValidate> namevalidateconfigs;
		/// <summary>
		/// Plain int-to-int lookup, outside the reach of Get_E; read it from the field.
		/// </summary>
		[FFData] public static Dictionary<int, int> npcPresentToNPCId;
		[FFData] public static ObjectDictionary<int, ConfNPCPreloadItem> npcpreloaditems;
		[FFData] public static ObjectDictionary<Int32, global::Metadata.StageUnitStatusTemplate> npcstatus;
		[FFData] public static StageUnitStatusConst npcstatusconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfObtainWay> obtainways;
		[FFData] public static ConfObtainWayConst obtaionwayconst;
		[FFData] public static ObjectDictionary<int, ConfOneTimeColor> onetimecolors;
		[FFData] public static ConfPeakPVPFightPowerSuppress peakpvpfightpowersuppress;
		[FFData] public static ObjectDictionary<int, ConfPeakTournamentDailyProtection> peaktournamentdailyprotections;
		[FFData] public static ObjectDictionary<int, ConfPeakTournamentLoseStreak> peaktournamentlosestreakprotections;
		[FFData] public static ObjectDictionary<int, ConfPeakTournamentMission> peaktournamentmissions;
		/// <summary>
		/// Same element type as tournamentrankingawards.
		/// GetFieldForType(typeof(ConfTournamentAreaRankingAward[])) returns whichever of the two
		/// reflection lists first, and GetFields promises no order.
		/// </summary>
		[FFData] public static ConfTournamentAreaRankingAward[] peaktournamentrankingawards;
		[FFData] public static ObjectDictionary<int, ConfPeakTournamentRank> peaktournamentranks;
		[FFData(key = "rank")] public static ObjectDictionary<int, ConfPeakTournamentRobot> peaktournamentrobots;
		[FFData] public static ObjectDictionary<int, ConfPeakTournamentRobotWeight> peaktournamentrobotweights;
		[FFData] [LuaConf(true)] public static ConfPetConst petconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfPetGallery> petgalleries;
		[FFData(key = "quality")] [LuaConf(true)] public static ObjectDictionary<int, ConfPetLevelRule> petlevelrules;
		[FFData] public static ObjectDictionary<int, ConfPetLottery> petlotteries;
		[FFData] public static ConfPetLotteryConst petlotteryconst;
		[FFData] public static ObjectDictionary<int, ConfPetLotteryProbability> petlotteryprobabilities;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfPetPanningAttrs> petpanningattrs;
		[FFData(key = "current_count")] [LuaConf(true)] public static ObjectDictionary<int, ConfPetPanningCount> petpanningcounts;
		[FFData(key = "quality")] [LuaConf(true)] public static ObjectDictionary<int, ConfPetPanningQuality> petpanningqualities;
		[FFData(key = "quality")] [LuaConf(true)] public static ObjectDictionary<int, ConfPetPanningValueRange> petpanningvalueranges;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfPet> pets;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfPetStar> petstars;
		[FFData] public static ConfTreasurePlunderProbability[] plunderprobabilities;
		[FFData] public static ObjectDictionary<int, ConfPopupTransformStatus> popuptransformstatus;
		[FFData] public static ConfPrefabQuality prefabquality;
		[FFData] public static ObjectDictionary<int, ConfPrestige> prestiges;
		[FFData] public static ObjectDictionary<int, ConfPrestigeUpgrade> prestigeupgrades;
		[FFData] public static ConfProtocols protocols;
		[FFData] public static ConfPVEFightPowerSuppress pvefightpowersuppress;
		[FFData] public static ConfPVPFightPowerSuppress pvpfightpowersuppress;
		[FFData] public static ObjectDictionary<int, global::Metadata.ConfPVPHealRate> pvphealrates;
		[FFData(key = "raffleType")] public static ObjectDictionary<RaffleType, ConfRaffle> raffles;
		[FFData] public static ObjectDictionary<int, ConfRandomDropAward> randomdropawards;
		[FFData] public static ObjectDictionary<int, global::Metadata.ConfRandomDungeonFightPowerMatch> randomdungeonfightpowermatches;
		[FFData] [LuaConf(false)] public static ConfRankingList rankinglist;
		[FFData(key = "type")] public static ObjectDictionary<RankingType, ConfRankingListSubItem> rankinglistsubitems;
		[FFData(key = "ui")] public static ObjectDictionary<CmdID, ConfRegulation> regulations;
		[FFData] public static ObjectDictionary<int, ConfArenaRobotGrowUpData> robotarenagrowups;
		[FFData(key = "rank")] public static ObjectDictionary<int, ConfRobotArena> robotarenas;
		[FFData] public static ConfRobotDefaultHeroAttributeValue robotdefaultheroattributevalues;
		[FFData] public static ConfRobotEidolonStarLevelGrowUpData roboteidolonstarlevelgrowupdatas;
		[FFData] public static ObjectDictionary<int, ConfRobotFeature> robotfeatures;
		[FFData] public static ObjectDictionary<int, ConfRobotHeroAttribute> robotheroattributes;
		[FFData] public static ObjectDictionary<int, ConfRobotMain> robotmains;
		[FFData(key = "minHeroLevel")] public static ObjectDictionary<int, ConfRobotSkillLevel> robotskilllevels;
		[FFData] public static ObjectDictionary<int, ConfRobotTowerGrowUp> robottowergrowups;
		[FFData] public static ObjectDictionary<int, ConfRobotTower> robottowers;
		[FFData] public static ObjectDictionary<int, ConfRobotTroop> robottroops;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfRoleCareer> rolecareers;
		[FFData] public static ConfRoleConst roleconst;
		[FFData] public static ConfRoleCreate rolecreate;
		[FFData] public static ConfRoleCreateProcess rolecreateprocess;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfRoleEventBroadcastMessage> roleeventbroadcastmessages;
		[FFData] public static ObjectDictionary<int, ConfRoleFace> rolefaces;
		[FFData] public static ConfRoleFightPowerParamConst rolefightpowerparamconst;
		[FFData] public static ObjectDictionary<int, ConfRoleHair> rolehairs;
		[FFData] public static ConfRoleInfoConst roleinfoconst;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfRoleLevelEquipmentScoreParam> rolelevelequipmentscoreparams;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfRoleLevelExp> rolelevelexps;
		[FFData(key = "rename_count")] public static ObjectDictionary<int, ConfRoleRename> rolerenames;
		[FFData] public static ObjectDictionary<int, ConfRoleVoice> rolevoices;
		[FFData] public static ObjectDictionary<int, ConfRoleWeapon> roleweapons;
		[FFData] public static ConfRollMessageConst rollmessageconst;
		[FFData(key = "roomType")] public static ObjectDictionary<RoomType, ConfRoom> rooms;
		[FFData] public static global::Metadata.ConfSceneDataConst scenedataconst;
		[FFData] public static ObjectDictionary<int, global::Metadata.SceneDataTemplate> scenes;
		[FFData] public static ObjectDictionary<int, ConfSentence> sentences;
		/// <summary>
		/// Name-keyed companion of serverChannelTags with the same row type. As a plain Dictionary
		/// it is skipped by GetDictFieldForType, so the reflection fallback of
		/// Get&lt;ConfServerChannelTag&gt;(id) resolves through serverChannelTags.
		/// </summary>
		[FFData] public static Dictionary<string, ConfServerChannelTag> serverChannelNameTagMap;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfServerChannelTag> serverChannelTags;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, CALTAVIA.ConfServerBattleBastion> serverbattlebastions;
		[FFData] [LuaConf(false)] public static ConfServerBattleConst serverbattleconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, CALTAVIA.ConfServerBattleMission> serverbattlemissions;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, CALTAVIA.ConfServerBattleRank> serverbattleranks;
		[FFData] public static ConfServerConst serverconst;
		[FFData] public static global::Metadata.ConfSettingConst settingconst;
		[FFData] [LuaConf(false)] public static ConfShareConst shareconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, CALTAVIA.ConfSharePlatformKey> shareplatformkeys;
		[FFData(key = "taskid")] [LuaConf(false)] public static ObjectDictionary<int, CALTAVIA.ConfShareTask> sharetasks;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopArenaItems> shoparenas;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopAwardFiveItems> shopawardfives;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopAwardFourItems> shopawardfours;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopAwardLevelItems> shopawardlevels;
		[FFData] public static ObjectDictionary<int, ConShopAwardItems> shopawards;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopAwardThreeItems> shopawardthrees;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopAwardTwoItems> shopawardtwos;
		/// <summary>
		/// One of the tables whose rows are also gathered into shops through the ConfShopItem map.
		/// </summary>
		[FFData(map = typeof(ConfShopItem))] public static ObjectDictionary<int, ConfShopLuckyBoardItems> shopchesses;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopConst> shopconsts;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopCrossServerBattleItems> shopcrossserverbattles;
		[FFData] public static ObjectDictionary<int, CALTAVIA.ConfShopFactionItems> shopfactions;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, CALTAVIA.ConfShopFestivalItems> shopfestivals;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, CALTAVIA.ConfShopFortuneItems> shopfortunes;
		[FFData(map = typeof(ConfShopItem))] public static ObjectDictionary<int, CALTAVIA.ConfShopHeroTrialItems> shopherotrials;
		[FFData(map = typeof(ConfShopItem))] [LuaConf(false)] public static ObjectDictionary<int, ConfShopHideItems> shophides;
		[FFData] public static ObjectDictionary<int, ConfShopHomeLandItems> shophomelands;
		[FFData(map = typeof(ConfShopItem))] public static ObjectDictionary<int, ConfShopPropItems> shopitems;
		/// <summary>
		/// Not mapped to ConfShopItem, so its ids are found only here and not in shops.
		/// </summary>
		[FFData] public static ObjectDictionary<int, ConfShopMysteryItems> shopmysteriouses;
		[FFData] public static ObjectDictionary<int, ConfShopPetItems> shoppets;
		[FFData(map = typeof(ConfShopItem))] public static ObjectDictionary<int, ConfShopPromotionItems> shoppromotions;
		[FFData] public static ConfShopRefreshTime shoprefreshtimes;
		[FFData(map = typeof(ConfShopItem))] public static ObjectDictionary<int, ConfShopTowerItems> shoptowers;
		[FFData(map = typeof(ConfShopItem))] public static ObjectDictionary<int, ConfShopWeddingItems> shopweddings;
		[FFData(key = "skill_id")] public static ObjectDictionary<int, ConfSkillAI> skillais;
		[FFData] public static ConfSkillConst skillconst;
		[FFData] public static ConfSkillEffectConst skilleffectconst;
		[FFData] public static ObjectDictionary<int, ConfSkillFightPowerRatio> skillfightpowerratios;
		[FFData] public static ObjectDictionary<int, ConfSkill> skills;
		/// <summary>
		/// Keyed by SocialButtonName, with no key named in FFData. It is reached with
		/// Get_E&lt;SocialButtonName, ConfSocialInfoButton&gt;.
		/// </summary>
		[FFData] public static ObjectDictionary<SocialButtonName, ConfSocialInfoButton> socialinfobuttons;
		[FFData] public static ConfSocialInfoConst socialinfoconst;
		[FFData] public static ObjectDictionary<Int32, global::Metadata.StageAchievementTemplate> stageachievements;
		[FFData] public static ObjectDictionary<int, ConfStagePreloadItem> stagepreloaditems;
		[FFData] public static ObjectDictionary<Int32, global::Metadata.StageTemplate> stages;
		[FFData] public static ConfStats stats;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfStockAchievement> stockachievements;
		[FFData] [LuaConf(true)] public static ConfStockConst stockconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfStockNewsControll> stocknewscontrolls;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfStockNews> stocknewses;
		[FFData] public static ObjectDictionary<int, ConfStockAccountReward> stockrewards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfStock> stocks;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfStockType> stocktypes;
		[FFData] public static ObjectDictionary<int, ConfStoryLine> storylines;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfSubscription> subscriptions;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfSuperWeaponGrade> superweapongrades;
		[FFData(key = "quality")] [LuaConf(true)] public static ObjectDictionary<int, ConfSuperWeaponTransformCost> superweapontransformcosts;
		[FFData] [LuaConf(true)] public static ConfSurpriseShopConst surpriseshopconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfSurpriseShopGiftItem> surpriseshopgiftitems;
		[FFData] public static ConfSystemConst systemconst;
		[FFData] public static ObjectDictionary<int, ConfSystemIconGfx> systemicongfxes;
		[FFData] public static SerializableDictionary<SystemIconType, string> systemicons;
		/// <summary>
		/// Gathered into tutorials along with fighttutorials.
		/// </summary>
		[FFData(map = typeof(ConfTutorial))] public static ObjectDictionary<int, ConfSystemTutorial> systemtutorials;
		/// <summary>
		/// Gathered into npcs along with monsters.
		/// </summary>
		[FFData(map = typeof(global::Metadata.NPCTemplate))] public static ObjectDictionary<Int32, global::Metadata.TalkingNPCTemplate> talkingnpcs;
		/// <summary>
		/// Gathered into npcpresents along with monsterpresents.
		/// </summary>
		[FFData(map = typeof(global::Metadata.NPCPresentTemplate))] public static ObjectDictionary<Int32, global::Metadata.TalkingNPCPresentTemplate> talknpcpresents;
		[FFData] public static ConfTaskConst taskconst;
		[FFData] public static ObjectDictionary<int, ConfTask> tasks;
		[FFData] public static ObjectDictionary<int, ConfTaskStep> tasksteps;
		[FFData] public static ConfTeamDungeonConst teamdungeonconst;
		[FFData] public static ConfTeamDungeonFlopAwards[] teamdungeonflopawards;
		[FFData] public static ObjectDictionary<int, ConfTeamDungeon> teamdungeons;
		[FFData] public static ObjectDictionary<int, ConfTeamEmoticon> teamemoticons;
		[FFData] [LuaConf(false)] public static ConfTeamRandomDungeonConst teamrandomdungeonconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfTeamRandomDungeonMission> teamrandomdungeonmissions;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfTeamRandomDungeon> teamrandomdungeons;
		[FFData] public static ObjectDictionary<int, ConfTeamRewardEmoticon> teamrewardemoticons;
		[FFData] public static ObjectDictionary<int, ConfTeamRoomEmoticon> teamroomemoticons;
		[FFData] [LuaConf(true)] public static ConfTencentVIPGiftConst tencentvipgiftconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfTencentVIPGift> tencentvipgifts;
		[FFData] public static ObjectDictionary<int, ConfTestHero> testheroes;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfTimeLimitedGuildingCharge> timelimitedguildingcharges;
		[FFData] public static ConfTitleConst titleconst;
		[FFData] public static ObjectDictionary<int, ConfTitleGet> titlegets;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfTitle> titles;
		[FFData] public static ObjectDictionary<int, ConfTitleTab> titletabs;
		[FFData] [LuaConf(false)] public static ConfTopArenaConst toparenaconst;
		[FFData(key = "militrayRank")] [LuaConf(false)] public static ObjectDictionary<int, ConfTopArenaMilitaryRank> toparenamilitaryranks;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfTopArenaRankingReward> toparenarankingrewards;
		[FFData] [LuaConf(false)] public static ConfTopTournamentConst toptournamentconst;
		[FFData] [LuaConf(false)] public static ConfTopTournamentEligibility[] toptournamenteligibilities;
		[FFData] public static ConfTopTournamentOpponentRankDistribution[] toptournamentopponentrankdistributions;
		[FFData] public static ObjectDictionary<int, ConfTopTournamentOpponentZoneDistribution> toptournamentopponentzonedistributions;
		[FFData] [LuaConf(true)] public static ConfTopTournamentPoint[] toptournamentpoints;
		/// <summary>
		/// Same array type as toptournamentzonerankingrewards on the next line, so GetFieldForType
		/// cannot tell these two fields apart. Read the one you need directly.
		/// </summary>
		[FFData] [LuaConf(false)] public static ConfTournamentRankingAward[] toptournamentrankingrewards;
		[FFData] [LuaConf(false)] public static ConfTournamentRankingAward[] toptournamentzonerankingrewards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfTopTournamentZone> toptournamentzones;
		[FFData] public static ConfTouchMenu[] touchmenus;
		[FFData] public static ConfTournamentConst tournamentconst;
		[FFData] public static ObjectDictionary<int, ConfTournamentDailyProtection> tournamentdailyprotections;
		[FFData] public static ObjectDictionary<int, ConfNormalTournamentLoseStreak> tournamentlosestreakprotections;
		[FFData] public static ObjectDictionary<int, ConfNormalTournamentMission> tournamentmissions;
		[FFData] public static ConfTournamentAreaRankingAward[] tournamentrankingawards;
		[FFData] public static ObjectDictionary<int, ConfNormalTournamentRank> tournamentranks;
		[FFData(key = "rank")] public static ObjectDictionary<int, ConfTournamentRobot> tournamentrobots;
		[FFData] public static ObjectDictionary<int, ConfTournamentRobotWeight> tournamentrobotweights;
		[FFData] public static ConfTournamentScore[] tournamentscores;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfTournamentSeason> tournamentseasons;
		[FFData] public static ConfTournamentCrossServerProtection[] tournamentserverprotections;
		[FFData(key = "level")] public static ObjectDictionary<int, ConfTowerBaseReward> towerbaserewards;
		[FFData] public static ObjectDictionary<int, ConfTowerBuff> towerbuffs;
		[FFData] public static ConfTowerConst towerconst;
		[FFData] public static ObjectDictionary<int, ConfTowerHighPointReward> towerhighpointrewards;
		[FFData] public static ObjectDictionary<int, ConfTowerMain> towermains;
		[FFData(key = "min_level")] public static ObjectDictionary<int, ConfTowerRankReward> towerrankrewards;
		[FFData(key = "min_difficulty")] public static ObjectDictionary<int, ConfTowerRobotFightpower> towerrobotfightpowers;
		[FFData(key = "min_difficulty")] public static ObjectDictionary<int, ConfTowerScore> towerscores;
		[FFData] public static ConfTransformationConst transformationconst;
		[FFData(key = "treasure_id")] public static ObjectDictionary<int, ConfTreasureCasting> treasurecastings;
		[FFData] public static ConfTreasureConst treasureconst;
		[FFData] public static ConfTreasurePlunderConst treasureplunderconst;
		[FFData] public static ConfTreasureRecommend treasurerecommends;
		[FFData] public static ObjectDictionary<int, ConfTreasureRefineResonance> treasurerefineresonances;
		[FFData(key = "refine_level")] public static ObjectDictionary<int, ConfTreasureRefine> treasurerefines;
		[FFData] public static ObjectDictionary<int, ConfTreasureStrengthenResonance> treasurestrengthenresonances;
		[FFData] public static ObjectDictionary<int, ConfTreasureStrengthen> treasurestrengthens;
		[FFData] public static ObjectDictionary<int, ConfTrialMainDataPrompt> trialprompts;
		[FFData] public static ObjectDictionary<int, ConfTrialMainData> trials;
		[FFData] public static ObjectDictionary<int, ConfTriggerCondition> triggerconditions;
		[FFData] public static global::Metadata.ConfTripleBattleConst triplebattleconst;
		[FFData] public static ObjectDictionary<int, ConfTroopRecommend> trooprecommends;
		[FFData] public static ConfTutorialConst tutorialconst;
		[FFData] public static ConfUIPreload uipreload;
		[FFData(key = "situation")] public static ObjectDictionary<UISceneModelSituation, ConfUiSceneModel> uiscenemodels;
		[FFData] public static ObjectDictionary<Int32, global::Metadata.VehicleTemplate> vehicles;
		[FFData] public static ConfConfigDataMD5 version;
		[FFData] [LuaConf(false)] public static ConfVIPConst vipconst;
		[FFData] [LuaConf(true)] public static ConfVIPInheritConst vipinheritconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfVIPInheritDirectlyAward> vipinheritdirectlyawards;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfVIPInheritLevelAward> vipinheritlevelawards;
		[FFData(key = "level")] [LuaConf(false)] public static ObjectDictionary<int, ConfVIP> vips;
		[FFData] [LuaConf(false)] public static ConfWearablesGrading wearablesgrading;
		[FFData] public static ConfWebNavigatorConst webnavigatorconst;
		[FFData] [LuaConf(false)] public static ConfWeddingConst weddingconst;
		[FFData(key = "type")] [LuaConf(true)] public static ObjectDictionary<CoupleType, ConfWeddingMainUIAnim> weddingmainuianims;
		[FFData] [LuaConf(true)] public static ConfWeddingRingLevel[] weddingringlevels;
		[FFData] [LuaConf(true)] public static ConfWeddingRingResonance[] weddingringresonances;
		[FFData] [LuaConf(false)] public static ConfWeddingSceneConst weddingsceneconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfWeddingScene> weddingscenes;
		/// <summary>
		/// Keyed by WindowID. Get_E&lt;WindowID, ConfWindow&gt; reaches it, while
		/// ReadFullDict&lt;ConfWindow&gt;() throws at its cast to an int-keyed dictionary.
		/// </summary>
		[FFData] [LuaConf(false)] public static ObjectDictionary<WindowID, ConfWindow> windows;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfWishingBottleLottery> wishingbottlelotteries;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfWishingBottleLotteryItem> wishingbottlelotteryitems;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfWishingItem> wishingitems;
		[FFData] [LuaConf(false)] public static ConfWorldBossConst worldbossconst;
		[FFData] [LuaConf(true)] public static ObjectDictionary<int, ConfWorldBossDamageReward> worldbossdamagerewards;
		[FFData(key = "level")] [LuaConf(false)] public static ObjectDictionary<int, ConfWorldBossLevelReward> worldbosslevelrewards;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfWorldBossRankingReward> worldbossrankingrewards;
		[FFData] public static ObjectDictionary<int, ConfWorldMapMonster> worldmapmonsters;
		[FFData] public static ObjectDictionary<Int32, global::Metadata.WormholeUnitTemplate> wormholes;
		[FFData] [LuaConf(false)] public static ConfWorshipConst worshipconst;
		[FFData] [LuaConf(false)] public static ObjectDictionary<int, ConfWorshipReward> worshiprewards;

		/// <summary>
		/// True only after BroadcastLoaded has run at least once. Tables can already hold rows
		/// before then.
		/// </summary>
		public static bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// Tells every listener that the tables are (re)loaded; the first call passes true.
		/// </summary>
		public static void BroadcastLoaded()
		{
			// Rebuilt on every call, unlike the lazy getter, so a reload replaces any locale map
			// made earlier from older tables or by an early getter read.
			languages = ConfLanguage.GenRuntimeLanguages();
			// Captured before loaded is set, so the first call reports true and every later call
			// reports false.
			var isFirstLoad = !loaded;
			loaded = true;
			// The event field is null when no one has subscribed, which is the reason for the
			// check.
			if (OnConfigLoadOrReload != null)
				OnConfigLoadOrReload(isFirstLoad);
		}

		/// <summary>
		/// Call after the tables are loaded and before a binary config is written; it changes the
		/// live static fields.
		/// </summary>
		public static void BeforeBinaryExport()
		{
			// Rebuilds, from the current sub tables, the gathering that FFData map describes for
			// items, shops, npcs and the other base dictionaries, so they match what is about to
			// be written.
			ConfigSerializer.RebuildSuperTypeMap(typeof(Config));
			// Replaces the derived heroTrialChapDungeonToLevel. The hero trial tables must already
			// be in place, and the new dictionary is written with the others because the field
			// carries FFData.
			heroTrialChapDungeonToLevel = ConfHeroTrialLevel.BuildHeroTrialChapterIdAndDungeonIdUnitedKeyToLevelId();
		}

		/// <summary>
		/// Call when on-demand reading is over; afterwards lookups see only rows that were already
		/// read.
		/// </summary>
		public static void DisposeStreamReader()
		{
			// Disposes only when a reader exists, but clears the field either way. Get_E,
			// ReadFullDict and the languages getter then stop consulting it.
			if (streamReader != null)
				streamReader.Dispose();
			streamReader = null;
		}

		/// <summary>
		/// A single-object table by its type.
		/// </summary>
		public static T Get<T>() where T : class
		{
			// Reads only the per-type static slot. There is no reflection and no stream reader
			// here, so a table still sitting in the binary config is not fetched by this overload.
			return StaticTypeDictionary<Config, T>.value;
		}

		/// <summary>
		/// One row of an int-keyed table; with a binary config open on delayed load, a row not read
		/// yet is read from it.
		/// </summary>
		public static T Get<T>(int id, bool warn = true) where T : class
		{
			// Forwards with TK set to int. Enum-keyed tables therefore miss the dictionary step,
			// and a miss logs a warning unless warn is false.
			return Get_E<int, T>(id, warn);
		}

		/// <summary>
		/// Generic lookup behind Get. TK must match the table's real key type for the dictionary
		/// step to hit. A miss returns null instead of throwing, apart from the conversion noted
		/// below.
		/// </summary>
		public static TV Get_E<TK, TV>(TK id, bool warn = true) where TV : class
		{
			// Tries the per-type slot for this exact dictionary type first. If that is empty,
			// GetDictFieldForType scans Config for the first dictionary whose value type is TV,
			// and the as-cast gives null when that field's key type is not TK. Example: Get_E<int,
			// ConfAccess> against the ModuleName-keyed accesscontrols.
			var dict = StaticTypeDictionary<Config, ObjectDictionary<TK, TV>>.value ?? GetObjectDictForType(typeof(TV)) as ObjectDictionary<TK, TV>;
			// Rows already in memory win over the stream reader. A null dictionary goes straight
			// to the reader.
			if (dict != null && dict.ContainsKey(id))
				return dict[id];
			// The reader is asked with Convert.ToInt32(id): an enum id becomes its underlying
			// value, and a key that does not fit an int throws OverflowException here. FindElem's
			// result is as-cast, so an element of another type comes back as null.
			if (streamReader != null && streamReader.Contains(typeof(TV), Convert.ToInt32(id)))
				return streamReader.FindElem(typeof(TV), Convert.ToInt32(id)) as TV;
			// Reached only when neither source has the id. Example: Get<ConfHero>(7, false), with
			// no row 7 and no reader, returns null without logging.
			if (warn)
				WarnConfigInvalid<TV>(id);
			return null;
		}

		/// <summary>
		/// The whole table of T, reading what is still in the binary config.
		/// </summary>
		public static ObjectDictionary<int, T> ReadFullDict<T>() where T : class
		{
			// Runs first so that the field read on the next line also holds the rows that were
			// still only in the binary config. With no reader, the table is returned as it stands.
			if (streamReader != null)
				streamReader.ReadAll(typeof(T));
			// The explicit cast throws InvalidCastException when T's table is keyed by anything
			// other than int. When no dictionary field holds T, the result is null.
			return (ObjectDictionary<int, T>)GetObjectDictForType(typeof(T));
		}

		/// <summary>
		/// Only logs, never throws, so the caller of Get_E still gets null back.
		/// </summary>
		public static void WarnConfigInvalid<T>(object id)
		{
			// The message carries the row type's short name and the id as passed, for example
			// "Config ConfHero has no id 7"; an enum id prints as its name.
			LogMan.Warning("Config {0} has no id {1}", typeof(T).Name, id);
		}

		/// <summary>
		/// Resolves single-object, array and List tables, which GetDictFieldForType cannot match by
		/// row type.
		/// </summary>
		public static FieldInfo GetFieldForType(Type type)
		{
			// Walks every public static field on each call and returns the first whose declared
			// type is exactly the given type; base or derived types do not match. When two fields
			// share a type, as the ConfTournamentRankingAward[] tables do, the result depends on
			// GetFields order. Returns null when nothing matches.
			foreach (var field in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (field.FieldType == type)
					return field;
			}
			return null;
		}

		/// <summary>
		/// Finds the dictionary field that holds a given row type, whatever its key type.
		/// </summary>
		public static FieldInfo GetDictFieldForType(Type type)
		{
			foreach (var field in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				// Matches any field whose type implements IObjectDictionary and whose second
				// generic argument is the row type. A base dictionary matches only its base type,
				// so ConfItemCard resolves to itemcards and ConfItem to items.
				if (typeof(IObjectDictionary).IsAssignableFrom(field.FieldType) && field.FieldType.GetGenericArguments()[1] == type)
					return field;
			}
			// Null when no dictionary field holds that row type, as for array, List or plain
			// Dictionary tables.
			return null;
		}

		/// <summary>
		/// Untyped access used by Get_E and ReadFullDict; callers cast the result to the concrete
		/// ObjectDictionary they expect.
		/// </summary>
		public static IObjectDictionary GetObjectDictForType(Type type)
		{
			// Reads the field's current value, so the result is null both when no field matches
			// and when the field exists but no table has been assigned to it yet.
			var field = GetDictFieldForType(type);
			return field == null ? null : (IObjectDictionary)field.GetValue(null);
		}
	}
}
