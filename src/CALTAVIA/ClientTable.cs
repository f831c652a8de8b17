using System;
using System.Collections.Generic;

namespace CALTAVIA {
/// <summary>
/// Attribute codes read from table and server data. Numbers are fixed identifiers, so new entries
/// belong at the end, before the END marker, and existing values must never change.
/// </summary>
public enum RealAttributeType {
	/// <summary>
	/// Zero doubles as the default for an unset RealAttributeType field.
	/// </summary>
	REAL_NONE	=	0,	//NULL
	REAL_PHYSIC_ATTACK	=	1,	//物理攻击
	REAL_MAGIC_ATTACK	=	2,	//魔法攻击
	REAL_PHYSIC_DEFENCE	=	3,	//物理防御
	REAL_MAGIC_DEFENCE	=	4,	//魔法防御
	REAL_IGNORE_DEFENCE	=	5,	//穿透
	REAL_HP	=	6,	//生命
	REAL_HP_RECOVER	=	7,	//生命恢复
	REAL_ALTERNATE_HP_RECOVER	=	8,	//间隔生命恢复
	REAL_PHYSIC_PENETRATION_ABS	=	9,	//物理穿透(绝对值)
	REAL_PHYSIC_PENETRATION_RATE	=	10,	//物理穿透(百分比)
	REAL_PHYSIC_PROTECT_RATE	=	11,	//物理防护(百分比)
	REAL_MAGIC_PENETRATION_ABS	=	12,	//魔法穿透(绝对值)
	REAL_MAGIC_PENETRATION_RATE	=	13,	//魔法穿透(百分比)
	REAL_MAGIC_PROTECT_RATE	=	14,	//魔法防护(百分比)
	REAL_HOLY_ATTACK_ABS	=	15,	//神圣伤害(绝对值)
	REAL_HOLY_ATTACK_ABS_RESISTANCE	=	16,	//神圣伤害抵抗(绝对值)
	REAL_PHYSIC_CRITICAL	=	17,	//物理暴击
	REAL_PHYSIC_CRITICAL_RESISTANCE	=	18,	//物理暴击抵抗
	REAL_PHYSIC_CRITICAL_RATE	=	19,	//物理暴击率
	REAL_PHYSIC_CRITICAL_RESISTANCE_RATE	=	20,	//物理暴击抵抗率
	REAL_PHYSIC_CRITICAL_DAMAGE	=	21,	//物理暴击伤害
	REAL_PHYSIC_CRITICAL_RESISTANCE_DAMAGE	=	22,	//物理暴击伤害抵抗
	REAL_PHYSIC_VAMPIRISM	=	23,	//吸血
	REAL_PHYSIC_ATTACKS_REFLECT	=	24,	//反弹
	REAL_CURE_RECOVERY	=	25,	//治疗恢复
	REAL_ALL_RECOVERY	=	26,	//全恢复
	REAL_MISS	=	27,	//闪避
	REAL_MISS_RATE	=	28,	//闪避率
	REAL_HIT	=	29,	//命中
	REAL_HIT_RATE	=	30,	//命中率
	REAL_ATTACK_ACCELERATE	=	31,	//攻击加速
	REAL_CAST_ACCELERATE	=	32,	//施法加速
	REAL_CD_REDUCE_RATE	=	33,	//CD缩短
	REAL_RAGE_GAINED_RATE	=	34,	//获得怒气
	REAL_ALTERNATE_RAGE_RECOVER	=	35,	//间隔怒气获得
	REAL_DAMAGE_REDUCE_RATE	=	36,	//全伤害减免
	REAL_DAMAGE_ADD_RATE	=	37,	//全伤害增幅
	REAL_PHYSIC_DAMAGE_REDUCE_RATE	=	38,	//物理伤害减免
	REAL_PHYSIC_DAMAGE_ADD_RATE	=	39,	//物理伤害增幅
	REAL_FIRE_DAMAGE_REDUCE_RATE	=	40,	//火伤害减免
	REAL_FIRE_DAMAGE_ADD_RATE	=	41,	//火伤害增幅
	REAL_ICE_DAMAGE_REDUCE_RATE	=	42,	//冰伤害减免
	REAL_ICE_DAMAGE_ADD_RATE	=	43,	//冰伤害增幅
	REAL_ELECTRICITY_DAMAGE_REDUCE_RATE	=	44,	//电伤害减免
	REAL_ELECTRICITY_DAMAGE_ADD_RATE	=	45,	//电伤害增幅
	REAL_POISON_DAMAGE_REDUCE_RATE	=	46,	//毒伤害减免
	REAL_POISON_DAMAGE_ADD_RATE	=	47,	//毒伤害增幅
	REAL_NATURE_DAMAGE_REDUCE_RATE	=	48,	//自然伤害减免
	REAL_NATURE_DAMAGE_ADD_RATE	=	49,	//自然伤害增幅
	REAL_DEMON_DAMAGE_REDUCE_RATE	=	50,	//恶魔伤害减免
	REAL_DEMON_DAMAGE_ADD_RATE	=	51,	//恶魔伤害增幅
	REAL_ALL_DAMAGE_REDUCE_RATE	=	52,	//所有伤害减免
	REAL_ALL_DAMAGE_ADD_RATE	=	53,	//所有伤害增幅
	REAL_MULTI_TIMES_DAMAGE_RATE	=	54,	//多段伤害
	REAL_PVP_DAMAGE_REDUCE_RATE	=	55,	//PVP伤害减免
	REAL_PVP_DAMAGE_ADD_RATE	=	56,	//PVP伤害增幅
	REAL_MOVE_SPEED	=	57,	//移动速度
	REAL_ATTACK_RAGE_GAINED_RATE	=	58,	//攻击时获得怒气
	REAL_DAMAGED_RAGE_GAINED_RATE	=	59,	//受击时获得怒气
	REAL_ROLE_LEVEL	=	60,	//上限之前的等级
	REAL_ROLE_LEVEL2	=	61,	//上限之后的等级
	REAL_LOST_HP	=	62,	//已损失生命
	REAL_INIT_RAGE	=	63,	//开场怒气
	REAL_RAGE_RECOVER	=	64,	//怒气恢复
	REAL_ALTERNATE_RECOVER_RATE	=	65,	//间隔生命恢复系数
	REAL_LOST_HP_RATE	=	66,	//已损失生命比率
	REAL_NOW_HP	=	67,	//当前生命
	REAL_NOW_HP_RATE	=	68,	//当前生命比率
	REAL_SKILL_DAMAGE_RATE	=	69,	//技能伤害增幅(不包含普攻和其他大招)
	REAL_TOWER_DAMAGE_ADD_RATE	=	70,	//爬塔伤害增幅
	REAL_ARENA_DAMAGE_ADD_RATE	=	71,	//竞技场伤害增幅
	REAL_ENDLESS_DAMAGE_ADD_RATE	=	72,	//无尽战伤害增幅
	REAL_TOWER_DAMAGE_REDUCE_RATE	=	73,	//爬塔伤害减免
	REAL_ARENA_DAMAGE_REDUCE_RATE	=	74,	//竞技场伤害减免
	REAL_ENDLESS_DAMAGE_REDUCE_RATE	=	75,	//无尽战伤害减免
	REAL_TOWER_MONEY_ADD_RATE	=	76,	//爬塔代币获得增幅
	REAL_ARENA_MONEY_ADD_RATE	=	77,	//竞技场代币获得增幅
	REAL_ENDLESS_MONEY_ADD_RATE	=	78,	//无尽战代币获得增幅
	REAL_ATTACK_PROVIDE_DEFENCE	=	79,	//攻击力加防御力
	REAL_ATTACK_PROVIDE_HP	=	80,	//攻击力加生命
	REAL_DEFENCE_PROVIDE_ATTACK	=	81,	//防御力加攻击力
	REAL_DEFENCE_PROVIDE_HP	=	82,	//防御力加生命
	REAL_HP_PROVIDE_ATTACK	=	83,	//生命加攻击力
	REAL_HP_PROVIDE_DEFENCE	=	84,	//生命加防御力
	REAL_SKILL_POWER	=	85,	//技能强度
	REAL_MISS_CURE_RATE	=	86,	//闪避疗伤率
	REAL_HURT_DAMAGE_ADD_RATE	=	87,	//光环伤害增加
	REAL_HURT_DAMAGE_REDUCE_RATE	=	88,	//光环伤害减免
	REAL_CURE_RAGE	=	89,	//治疗回怒
	REAL_ULTIMATE_DAMAGE_RATE	=	90,	//必杀技伤害加成率
	REAL_NORMAL_ATTACK_DAMAGE_RATE	=	91,	//普通攻击伤害加成率
	REAL_DROP_RAGE_GAINED_RATE	=	92,	//普通攻击掉怒气的比率加成
	REAL_RAGE_RETAIN	=	93,	//怒气保留
	REAL_ATTACK_RESISTANCE	=	94,	//攻击抵抗
	REAL_LOST_HP_ENEMY_DAMAGE_ADD_RATE	=	95,	//已损失生命敌方伤害增加
	REAL_FIGHTPOWER_DAMAGE_ADD_RATE	=	96,	//战斗力增加伤害
	REAL_FIGHTPOWER_DAMAGE_REDUCE_RATE	=	97,	//战斗力增加伤害减免
	REAL_FIGHTPOWER	=	98,	//战斗力血统
	REAL_PVE_SHIELD_DAMAGE_ADD_RATE	=	99,	//主线伤害增加
	REAL_PVE_SHIELD_DAMAGE_REDUCE_RATE	=	100,	//主线伤害减免
	REAL_FACTIONBOSS_DAMAGE_REDUCE_RATE	=	101,	//公会boss伤害减免
	REAL_FACTIONBOSS_DAMAGE_ADD_RATE	=	102,	//公会boss伤害增加
	REAL_WORLD_BOSS_DAMAGE_ADD_RATE	=	103,	//世界boss伤害增加
	REAL_WORLD_BOSS_DAMAGE_REDUCE_RATE	=	104,	//世界boss伤害减免
	REAL_EIDOLON_LEVEL	=	105,	//恶魔平均等级
	REAL_EIDOLON_TOTAL_LEVEL	=	106,	//恶魔等级和
	REAL_EIDOLON_TOTAL_COINS	=	107,	//恶魔5技能5级累计星币花费
	REAL_AVERAGE_ATTACK	=	108,	//平均攻击力
	//--END
}
/// <summary>
/// Serializable so that Unity can store the choice in inspector data. Renumbering would change
/// saved assets.
/// </summary>
[System.Serializable]
public enum RollMsgDisplayType
{
	Common					= 0,
	Special                 = 1,
	Urgent                  = 2,
};
public enum RoleType {
	None = 0,
	Player = 1,
	Monster = 2,
	Robot = 3,
};
/// <summary>
/// Explicit codes starting at 1. A default(RoleEventType) of 0 matches no member.
/// </summary>
[System.Serializable]
public enum RoleEventType
{
	MAIN_HERO_QUALITY = 1,  //自己角色品质的改变.
	HERO_GRADE = 2,//英雄开启星之力
	MAIN_HERO_LEVEL = 3,//角色级别.
	ACHIEVEMENT = 4,//成就
	HERO_LOTTERY_RESULT = 5,//最后一次召唤神兽
	CRYSTAL_EXPLORE_RESULT = 6,//宝藏
	ROSEFINCH_CHESTS = 7,//军团宝箱开启
	FULL_STAR_CHAPTER = 8,//扫荡关卡
	EIDOLON_UP_GRADE = 9,//升级  恶魔
	CAPTAIN_UP = 10,//星员队长满阶
	TOWER_FINISH = 11,//通天塔 完成
	VIP_GIFT = 12,//员级礼包领取
	ARENA_RANK = 13,//竞技场冠军
	VIP_LEVEL = 14,//Vip等级
	HERO_TRIAL = 15,//英雄试炼通关
	GEM_LOTTERY = 16,//魔石抽奖
	FORTUNE_CAT_WAVE = 17,//招财猫打出的波数
	FACTION_BOSS_BLOOD_PERCENTAGE = 18,//血量
	TOWER_AWARD_GEM = 19,//最近一次通天塔抽到的法宝
	ROOM_DUNGEON_AWARD = 20,//组队副本结算
	FACTION_GAMBLING_CASH = 21,//军团精灵
	FARM_UNLOCK = 22,//地块解锁
	GM_MSG = 23,//GM消息
	TOURNAMENT_REACH_TOPN = 24,//冠军赛前*名
	TOURNAMENT_WIN_STREAK = 25,//冠军赛最大连胜
	TOURNAMENT_DAN_UP = 26,//冠军赛段位升段
	CRYSTAL_TRANSPORT_SPECIAL_COLOR = 27,//抢劫副本出现紫色及以上的怪物
	FIRST_LEVEL = 28,//首次通关
	FIRST_FIGHT_POWER = 29,//首次战力
	FLOWER_SEND = 30,//婚礼送花
	FLOWER_SEND_ANONYMOUS = 31,//匿名送花
	LUHAN_SEND_FLOWER = 32,//掉花
	GIFT_USE_LUCKY = 33,//开礼包
	SUPER_WEAPON_UPGRADE = 34,//神兵升级
	GEM_CRITICAL = 35,//法宝暴击
	TOP_TOURNAMENT_UPGRADE = 36,//冠军赛赛制升级
	EQUIP_LOTTERY = 37,//仙装得宠
	JOY_CARD = 38,//欢乐卡牌
	PEAK_ARENA_HISTORY_TOP_TITLE = 39,//巅峰对决历史最高排名称谓
	POTENTIAL_REFRESH = 40,//潜能品质刷新
	DIAMOND_GAMBLING_SEND = 41,//军团红包
	CROSS_SERVER_MSG = 42,//跨服上镜
	ALCHEMY_LEVEL_UP = 43,//术士生肖升级
	PET_GAIN = 44,//获得宠物
	FRIEND_GIFT_SEND = 45,//赠送好友礼物
	TOP_TOURNAMENT_RANK_UP = 46,//冠军赛上升排名
	TOP_TOURNAMENT_ZONE_RANK_UP = 47,//冠军赛跨区排名上升
	WEDDING_HOLD = 48,//举办婚礼
	AUGITE_COMPOSE = 49,//星核合成(灵玉石合成)
}
/// <summary>
/// Members are implicitly numbered from 0 in declaration order, so inserting or reordering changes
/// every later code.
/// </summary>
public enum RoomOperateType { Expel, ChangeMaster, ChangeDuplicate, StartDungeon, Convene };
/// <summary>
/// Implicit values from 0, as with RoomOperateType. Expel and ChangeMaster share names with that
/// enum, but the two are separate types and are not interchangeable.
/// </summary>
public enum RoomNotifyType { Expel, ChangeMaster, ChangeDuplicate, MemberLeave, MemberEnter, ChangeTroop, ChangeTroopStatus ,RoomDestroy};
/// <summary>
/// Values are explicit and not contiguous (3 is unused, CrystalTransport is 30, None is -1). These
/// codes match data from outside the client, so do not renumber them. A default(RoomType) of 0 is
/// Duplicate, not None.
/// </summary>
public enum RoomType { Duplicate = 0, FortuneDungeon = 1, BossFight = 2, ActivityTwo = 3, ActivityThree = 4,RandomDungeon=5,HardDungeonThree=6,ItemMultiBattle=7,TaskMultiBattle=8, CrystalTransport = 30, None = -1, RoomTypeMax = 31};
public enum RegularActivity{CrystalTransport,FactionWarReport,Eidolon,FarmHarvest, WorldBoss, Tournament, ServerBattle}
/// <summary>
/// Starts at 1, so 0 is not a valid regulation type.
/// </summary>
public enum RegulationType
{
	REGULATION_TYPE_ARENA = 1,
	REGULATION_TYPE_CRYSTAL_TRANSPORT = 2,
	REGULATION_TYPE_TOWER = 3,
	REGULATION_TYPE_FACTION_WAR = 4,
	REGULATION_TYPE_TOURNAMENT = 5,
	REGULATION_TYPE_LUHAN_FLOWER = 6,
	REGULATION_TYPE_WORLD_BOSS = 7,
	REGULATION_TYPE_LUA = 8,
	REGULATION_TYPE_TOURNAMENT_SEASON = 9,
	REGULATION_TYPE_STOCK = 10,
	REGULATION_TYPE_SERVER_BATTLE = 11,
	REGULATION_TYPE_TOP_TOURNAMENT = 12,
}
/// <summary>
/// Order-dependent numbers. Each value must match the SDK identifier used elsewhere in the client.
/// </summary>
public enum SDKType
    {
        Type_OneSDK = 0,//0号SDK
        Type_LaoHu = 1,//老虎
        Type_UC = 2,//UC
        Type_XiaoMi = 3,//小米
        Type_37 = 4,//37
        Type_IWPlay = 5,//IWPlay
        Type_Ralvilor = 6,
        Type_Feiliu = 7,//飞流
        Type_Oasis = 8,//绿洲
    }
public enum ScaleEffectType
{
	Mask = 0,
	Ring = 1,
}
public enum ServerOpenTabType
{
    List, Shop, Charge
}
/// <summary>
/// NORMAL takes 0 and BO3 takes 1 implicitly.
/// </summary>
public enum SeasonType {    //赛制
    NORMAL = 0,             //Bo5
    BO3,                    //Bo3后期会升级为5
}
public enum SentenceRoleType
{
	ROLE_TYPE_NPC = 1,
	ROLE_TYPE_PARTNER = 2,
	ROLE_TYPE_BATTLE_ROLE = 3,
	ROLE_TYPE_CONTEXT = 4,
	ROLE_TYPE_HOST_PLAYER = 5,
}
public enum ShareTrigger
{
	Troop, NewHero, Task, Fortune, Luhan, Invite
}
public enum ShuffleAnimStatus
{
	None,
	FlyIn,
	FlyOut,
	Shuffle,
	FoldAll,
}
public enum SkillAIType		//技能AI组
{
	Normal,				//普通
	SelfHeal,			//自身治疗
	TeamHeal,			//群体治疗
}
/// <summary>
/// Constants rather than an enum so that they compare directly with long values in data without
/// casts.
/// </summary>
public static class SkillAttributeFactor
{
    public const long IntrinsicSkills = 1; //内在技能
    public const long EquipmentStar = 2; //装备物品星级
    public const long GemSuit = 3; //宝石套装
    public const long Captain = 4; //主角本身队长加成
    public const long MainHeroCaptain = 5; //主角给某某某队员加成
    public const long EidolonCoupleSkill = 6; //情侣恶魔被动技能
}
public enum SkillBaseType	//技能类型
{
	/**	通常技能 */
	Skill = 0,
	/** 被动技能 */
	PassiveSkill = 1,
	/** Buff技能 */
	Buff = 2,
};
public enum SkillCastType
{
	/** 普通技能 */
	Normal = 0,
	/** 射线技能 */
	Loop = 1,
	/** 单向直线技能 */
	Direction = 2,
};
public enum SkillComboType {
    Combo_Cosplay=0,//替身
    Combo_Mirror_Attack=1,//反伤 
    Combo_Summon_Stone_Attack=2,//召唤石头 
    Combo_Freeze=3,//冰冻 
    Combo_Shield=4,//护盾
    Combo_Heal=5,//回复
    Combo_Damage=6,//伤害
    Combo_Encage=7,//染黑
    Combo_Rage_Recover=8,//回怒
    Combo_Mirror_Heal = 9,//抢救
    Combo_Attack_Up = 10,//增加攻击力 
    Combo_Vampire=11,//吸血
    Combo_Skill_Enhance=12,//技能增幅
}
/// <summary>
/// Flag values that can be OR'd together to allow several interrupt sources at once. Each new
/// member must be the next unused power of two.
/// </summary>
public enum SkillInterruptType
{
	/** 技能时是否可被移动打断 */
	Move = 0x1,
	/** 技能时是否可被翻滚打断	*/	
	Roll = 0x2,
	/** 技能时是否可被攻击打断	*/
	Attack = 0x4,
	/** 技能时是否可用技能打断  */
	UseSkill = 0x8,
};
/// <summary>
/// These are plain codes, not flags, despite the hex form. None is 3, SwitchSkill is 0, and
/// LeaderSkill is 4, so OR-ing members gives meaningless values, and a default(SkillType) of 0
/// reads as SwitchSkill, not None.
/// </summary>
public enum SkillType
{
	None = 0x3,
	CastSkill = 0x1,
	InnateSkill = 0x2,
	LeaderSkill = 0x4,  //自动生效技能
	SwitchSkill = 0x0,  //换人
	NormalAttack = 0x5,
	RollSkill = 0x6,
	AttributeSkill = 0x7,
	SuperWeaponSkill = 0x8, //客户端仿佛没使用
	SGTYPE_NORMAL,	// what a slot without a configured skill reports
}
public enum SocialButtonName
{
	SendFlower,		//送花
	FactionInvite,  //公会邀请
	GroupPhoto,     //团体照
	HeroTrialAssist,//求助好友
	PrivateMessage,	//发送信息
	RoomInviteFestival,     //节日活动邀请好友
	RoomInviteRandom,       //日常活动邀请好友
	RoomInviteTeam,         //副本邀请好友
	SendFriendGift,         //送礼
	WeddingCeremony,        //婚礼邀请好友
	RoomInviteItemMultiBattle,   //物品抢夺战邀请好友
	RoomInviteTaskMultiBattle,   //组队任务邀请好友
};
/// <summary>
/// Bit flags selecting which sprite layers an icon draws. The underlying type is long because flags
/// run past bit 31: PetStar is 2^31 and DecorationGoods is 0x800000000 (2^35), which would not fit
/// in an int enum.
/// </summary>
public enum SpriteType: long {
	/// <summary>
	/// -1 in two's complement sets every bit, so _All_ includes every flag, including any added
	/// later.
	/// </summary>
	_All_ = -1, 
	_None_ = 0, 
	/// <summary>
	/// The named composites must stay in step with the single flags below. Adding a flag changes
	/// the ~ masks automatically but leaves these OR lists unchanged.
	/// </summary>
	_Special_ = (New | Lock | FirstPass | Indicator | OutOfDate | DualOutput), 
	_OnlyMain_ = (New | Icon | Lock | FirstPass | Indicator | OutOfDate | DualOutput), 
	_DungeonDropIcon_ = (New | Icon | Lock | Fragment | FirstPass | Indicator | OutOfDate | DualOutput | QualityBiasLight | HeroHair | HeroFace), 
	/// <summary>
	/// A complement mask: everything except HeroStar, HeroFrame and HeroFeature. Because it starts
	/// from all 64 bits set, it also switches on every flag added later and every unused high bit.
	/// </summary>
	_MainCharacterView_ = ~(HeroStar | HeroFrame | HeroFeature), 
	/// <summary>
	/// Every layer except BiasLight. As with _MainCharacterView_, a flag added later is on here by
	/// default.
	/// </summary>
	_BattleHeroIcon_ = ~(BiasLight), 
	_ShopConfirm_ = (New | Icon | Lock | Fragment | FirstPass | Indicator | OutOfDate | DualOutput | HeroHair | HeroFace | FragmentMark), 
	/// <summary>
	/// Each single flag must be a distinct power of two so that flags can be combined with | and
	/// tested with &amp;. A non-power value would overlap existing layers.
	/// </summary>
	New = 1, 
	Icon = 2, 
	Lock = 4, 
	Frame = 8, 
	Leader = 16, 
	Overlay = 32, 
	VipFrame = 64, 
	Fragment = 128, 
	BiasLight = 256, 
	FirstPass = 512, 
	Indicator = 1024, 
	OutOfDate = 2048, 
	CrossMark = 4096, 
	Background = 8192, 
	DualOutput = 16384, 
	ItemBiasLight = 32768, 
	QualityBiasLight = 65536, 
	HeroHair = 131072, 
	HeroFace = 262144, 
	HeroStar = 524288, 
	HeroFrame = 1048576, 
	HeroFeature = 2097152, 
	HeroBiasLight = 4194304, 
	HeroBackground = 8388608, 
	CardBackground = 16777216, 
	GemRune = 33554432, 
	FragmentMark = 67108864, 
	EquipStar = 134217728, 
	EquipStarBackground = 268435456, 
	IconFootnote = 536870912, 
	IconFarmFootNote = 1073741824, 
	/// <summary>
	/// From here the values no longer fit in an int. An int-typed mask or cast would drop these
	/// bits.
	/// </summary>
	PetStar = 2147483648,
	PetFrame = 4294967296,
	ChangeCardBackground = 8589934592,
	/// <summary>
	/// Written in hex but still a power of two: 0x400000000 is 2^34, following ChangeCardBackground
	/// at 2^33.
	/// </summary>
	DecorationPaper = 0x400000000,
	DecorationGoods = 0x800000000
}
/// <summary>
/// A per-type-pair static slot: each distinct &lt;T, TO&gt; pair gets its own separate value field,
/// shared process-wide. It starts as default(TO) until something assigns it.
/// </summary>
public static class StaticTypeDictionary<T, TO> {
    public static TO value;
}
public enum StatusType
{
	FREEZE = 0,
	DIZZY = 1,
	CONFUSION = 2,
	ELECTRIFICATION = 3,
	FEAR = 4,
	STUN = 5,
	SILENCE = 6,
	WEAKNESS = 7,
	ROOT = 8,
	STAGE_NOT_TARGETABLE = 9,
	FIGHT_NOT_TARGETABLE = 10,
	FAKE_DEATH = 11,
	NOT_DAMAGEABLE = 12,
	STAGE_NOT_DAMAGEABLE = 13,
	NOT_PHYSIC_DAMAGEABLE = 14,
	NOT_MAGIC_DAMAGEABLE = 15,
	NOT_HEALABLE = 16,
	RESIST_DEBUFF = 17,
	RESIST_HIT = 18,
	RESIST_FREEZE = 19,
	RESIST_DIZZY = 20,
	RESIST_FEAR = 21,
	RESIST_PUSHMOVE = 22,
	RESIST_ATTRACT = 23,
	RESIST_SILENCE = 24,
	RESIST_ELECTRIFICATION = 25,
	RESIST_CONFUSION = 26,
	RESIST_STUN = 27,
	RESIST_ICE = 28,
	RESIST_FIRE = 29,
	RESIST_DEMON = 30,
	RESIST_NATURE = 31,
}
public enum StatusValueType
{
	FRONT_DAMAGE_REDUCE_ANGLE = 0,
	FRONT_DAMAGE_REDUCE_RATE = 1,
	HOLY_DAMAGE_PROBABILITY = 2,
	DAMAGE_TO_HEAL_RATE = 3,
	DAMAGE_DIVIDE_RATE = 4,
	RESIST_ICE_RATE = 5,
	RESIST_FIRE_RATE = 6,
	RESIST_DEMON_RATE = 7,
	RESIST_NATURE_RATE = 8,
	BUFF_DURATION = 9,
}
public enum StoneListSortType
{
	SORT_NONE_NONE = 0,
	SORT_LEVEL_FIRST = 1,
	SORT_QUALITY_FIRST = 2,
	SORT_QUALITY_FIRST_WITH_QUALITY_LOWTOHIGH = 3,
}
public enum SubscriptionType { Weekly = 0, Monthly }
/// <summary>
/// Only the first three values are explicit. Everything after ICON_TOWER_POINT is numbered by
/// position, so inserting a member shifts every later icon code.
/// </summary>
public enum SystemIconType
{
	ICON_ARENA_MONEY = 0,   //斗魂
	ICON_TOWER_MONEY = 1,   //符印
	ICON_TOWER_POINT = 2,   //通天塔积分
	ICON_FACTION_FUNDS,     //军团资金
	ICON_HERO_EVOLVE_STONE,     //英雄进阶石
	ICON_HERO_EXP_BOOK,     //英雄升级书
	ICON_EQUIPMENT_REFINE_STONE,    //物品强化石
	ICON_TREASURE_REFINE_STONE,     //法宝强化石
	ICON_MAGICSTONE_ENERGY_POINT,   //魔石能力点
	ICON_DROP_TOWER_POINT,  //掉落塔积分
	ICON_CRYSTAL_BACK_WHITE,    //白
	ICON_CRYSTAL_BACK_GREEN,    // 绿
	ICON_CRYSTAL_BACK_BLUE, // 蓝
	ICON_CRYSTAL_BACK_PURPLE,   // 紫
	ICON_CRYSTAL_BACK_ORANGE,   // 橙
	ICON_SYSTEM_MONEY,  //银币
	ICON_SYSTEM_CASH,   //元宝
	ICON_SYSTEM_HERO,   //英雄
	ICON_SYSTEM_HERO_TROOP,     //编队
	ICON_SYSTEM_HEROINFO_INFO,  //英雄详情
	ICON_SYSTEM_HEROINFO_LEVELUP,   //英雄升级
	ICON_SYSTEM_HEROINFO_EVOLVE,    //英雄进阶
	ICON_SYSTEM_HEROINFO_SKILL, //技能图标
	ICON_SYSTEM_DUNGEON,    //副本
	ICON_SYSTEM_CRYSTAL,    //魔晶
	ICON_SYSTEM_TASK,   //任务
	ICON_SYSTEM_EIDOLON,    //恶魔召臂
	ICON_SYSTEM_HERO_CALL_UP,   //召唤英雄
	ICON_SYSTEM_TOP_RANKING_LIST,   //排行榜
	ICON_SYSTEM_TOP_RANKING_ARENA,  //竞技场排名
	ICON_SYSTEM_TOP_RANKING_TOWER,  //通天塔排行
	ICON_SYSTEM_TOP_RANKING_LEVEL,  //关卡星级
	ICON_SYSTEM_TOP_RANKING_POWER,  //宠物信赖度
	ICON_SYSTEM_ACHIEVEMENT,    //成就
	ICON_SYSTEM_FURNACE,    //英雄熔炉
	ICON_SYSTEM_BOUNTYMISSION,  //赏金任务
	ICON_SYSTEM_ARENA,  //竞技场
	ICON_SYSTEM_TOWER,  //通天塔
	ICON_SYSTEM_CRYSTALEXPLORE, //魔晶抢劫
	ICON_SYSTEM_CAPTAIN,    //队长技能
	ICON_SYSTEM_CRYSTAL_BAG,    //魔晶包
	ICON_SYSTEM_CRYSTAL_COMPOSE,    //魔晶合成
	ICON_SYSTEM_CRYSTAL_PIECE,  //魔晶碎片
	ICON_SYSTEM_MAINPACKAGE_ITEM, //物品界面分页
	ICON_SYSTEM_MAINPACKAGE_EQUIPMENT, //装备界面分页
	ICON_SYSTEM_MAINPACKAGE_SHOP, //商店界面分页
	ICON_SYSTEM_MAINPACKAGE_CONSIGNMENT, //寄售界面物品
	ICON_SYSTEM_EIDOLON_INFO,//恶魔详情
	ICON_SYSTEM_EIDOLON_MAGIC,//恶魔附魔
	ICON_SYSTEM_DAILYPLAY,//日常玩法
	ICON_SYSTEM_HERO_SHIFT,//英雄转职
	ICON_SYSTEM_HERO_STAR_UP,//星级提升
	//--END
}
/// <summary>
/// The Task* enums below without explicit values are numbered by declaration order from 0. New
/// members should be appended so existing stored codes keep their meaning.
/// </summary>
public enum TaskAcceptType {
	TASK_ACCEPT_AUTO,		//自动接取
	TASK_ACCEPT_NPC,		//NPC接取
}
public enum TaskAwardStatus{
	TASK_AWARD_INVILID,		//任务奖励不可领取
	TASK_AWARD_CAN_GOT,		//可以领取
}
/// <summary>
/// Starts at 1, so a zero value matches no member.
/// </summary>
public enum TaskBattleType 
{
	TASK_BATTLE_TYPE_KILL_MONSTER = 1, //杀死怪物型
	TASK_BATTLE_TYPE_CHALLENGE_HERO = 2, //挑战英雄型
	TASK_BATTLE_TYPE_GUARD_HERO = 3, //英雄守护型
	TASK_BATTLE_TYPE_TRAP = 4, //陷阱类型
};

public enum TaskConsoleShow 
{
	TASK_CONSOLE_SHOW_NONE = 0, //所有进热点就不显示
	TASK_CONSOLE_SHOW_SUB_CYCLE = 1, //子链显示本子链情况
	TASK_CONSOLE_SHOW_CYCLE_ALL	= 2, //子链显示大链情况
} ;
public enum TaskFinishType {
	TASK_FINISH_AUTO,		//自动完成
	TASK_FINISH_UI,			//UI完成
	TASK_FINISH_NPC,		//NPC完成
}
public enum TaskFormType
{
	TASK_FORM_NORMAL, //普通任务类型
	TASK_FORM_PARENT,   //父任务类型
	TASK_FORM_SUB,  //子任务类型
}
public enum TaskHeadIconTypeForNPC
{
	TASK_HEAD_ICON_DEFAULT,	//npc上方无任务标志或者看见了都标志
	TASK_HEAD_ICON_SPECIAL	//npc上方特殊标志
}
public enum TaskRefreshType {
		TASK_REFRESH_DAY,	//每日刷新
		TASK_REFRESH_WEEK,	//每周刷新
	    TASK_REFRESH_NEVER //不刷新
}
public enum TaskShowStatus {
		TASK_SHOW_CAN_ACCEPT,	//可接
		TASK_SHOW_ACCEPTED,	//已接
	}
public enum TaskShowType
{
	TASK_SHOW_NONE,	//不显示
	TASK_SHOW_DIALOG, //对话显示
	TASK_SHOW_FIGHT,//战斗显示
	TASK_SHOW_ANIMATION,//动画显示
	TASK_SHOW_ITEM,	//物品显示
	TASK_SHOW_INTERACTION, //交互显示
};
public enum TaskStatus {
		TASK_CAN_ACCEPT,	//可接取
		TASK_HAS_ACCEPTED,	//已经接取
		TASK_HAS_FINISHED, 	//已经完成
		TASK_OVER,	//任务结束，不需要再说话
		TASK_NONE,	// no state
		TASK_NEW = 0,	// the server's GTask.task_status of a task just given (0), as NetDataUtil reads it
	}
public enum TaskStepType
{ 
	TASK_STEP_NPC_DIALOG = 1, //NPC对话型
	TASK_STEP_NPC_BATTLE = 2, //NPC战斗型
	TASK_STEP_COLLECT = 3, //物品收集型
	TASK_STEP_LUHAN_PIC = 4, //问答选择卡夫卡
};
public enum TaskSubTaskAcceptType
{
	TASK_SUB_TASK_ACCEPT_ALL, //全部接取
	TASK_SUB_TASK_ACCEPT_ONE, //自动接第一个
}
public enum TaskTriggerType
{
	TASK_TRIGGER_LEVEL_UP = 0, //升级触发
	TASK_TRIGGER_DUNGEON = 1, //掉落触发
	TASK_TRIGGER_DUNGEON_FULL_STAR = 2,//完美通关副本触发
	TASK_TRIGGER_TASK = 3, //任务触发
	TASK_TRIGGER_VIP = 4,	//VIP等级触发
	TASK_TRIGGER_DATE =5, //日期触发
	TASK_TRIGGER_WEEK = 6, //周几触发
	TASK_TRIGGER_NO_HERO = 7, //是否有指定英雄
	TASK_TRIGGER_HERO = 8, //是否拥有指定英雄
	TASK_TRIGGER_TIME = 9, //时间触发
	TASK_TRIGGER_FIGHT_POWER = 10, //战斗力触发
	TASK_TRIGGER_TUTORIAL = 11, //新手引导
	TASK_TRIGGER_SERVER_BORN_TIME = 12, //服开服时间触发
	TASK_TRIGGER_ACTIVITY_OPEN = 13, //某活动开启
	TASK_TRIGGER_INAMORATO_LEVEL_UP = 14, //红颜升阶
	TASK_TRIGGER_CHANGE_CARD_ID = 15,//变身宝物变身
	TASK_TRIGGER_CHANGE_CARD_ELEMENT = 16,//上阵面具属性变化
};
/// <summary>
/// Values 3 to 5 are unused. Keep the explicit numbers when adding types.
/// </summary>
public enum TaskType {
		TASK_TYPE_MAIN_LINE = 0,	//主线
		TASK_TYPE_BRANCH_LINE = 1,	//支线
		TASK_TYPE_DAILY = 2,	//日常
		TASK_TYPE_ACHIEVEMENT = 6,  //成就
        TASK_TYPE_VIRTUAL= 7,  //虚拟任务
		TASK_TYPE_CYCLE=8,  //链环父任务
		TASK_TYPE_SUB_CYCLE=9,  //链环子任务
	}
public enum TaskVanishType
{
	TASK_VANISH_NONE, 	//不消失
	TASK_VANISH_HOUR, 	//到期后消失
	TASK_VANISH_DATE	//到期当天消失
} 
/// <summary>
/// Starts at 1 with implicit increments: Difficulty2 is 2 and Difficulty3 is 3. A default of 0
/// matches no member.
/// </summary>
public enum TeamDungeonDifficulty { Difficulty1 = 1, Difficulty2, Difficulty3 };
/// <summary>
/// A value type, so assigning it copies all three string references.
/// </summary>
public struct TechFactorInfo
{
	public string factorName;	
	public string factorFrom;
	public string factorTo;
} 
/// <summary>
/// Ordered from the smallest unit to the largest, so comparing values orders units by size.
/// </summary>
public enum TimePeriodComponent { Millisecond = 0, Second = 1, Minute = 2, Hour = 3, Day = 4 }
public enum TitleGetType
{
	TITLE_GET_NONE,
	TITLE_GET_EQUIPMENT_ALCHEMY_FAIL,
}
public enum TitleShowType
{
	TITLE_SHOW_TYPE_NONE,	//直接显示获得称谓
	TITLE_SHOW_TYPE_ANIMATOR,	//显示动画，播放动画之后显示获得称谓
}
public enum TitleStatus
{
	TITLE_UNOBTAINED,	//没有获得
	TITLE_OBTAINED,	//获得
	TITLE_OBTAINED_BUT_EXPIRED,	//获得但过期了
}
public enum TrackerShowType{
	TRACKER_INFO,		//仅显示追踪
	TRACKER_HERO,	//显示追踪和指定英雄列表
	TRACKER_ALL		//全部显示，追踪、已有英雄列表、未获得的目标英雄列表
}
public enum TrackingType
{
	TRACKING_NONE,
	TRACKING_TASK_ACCEPT,
	TRACKING_TASK_FINISH,
	TRACKING_ACHIEVEMENT_POINT_AWARD_GOT,
	TRACKING_CRYSTAL_EXPLORE_ROBBER_SHOW
}
/// <summary>
/// Explicit codes. New entries go before the END marker.
/// </summary>
public enum TrialPromptConditionType
{
	DOUBLE_REWARD = 0,
	LIMITED_OPEN_TIME = 1,
	//--END

}
/// <summary>
/// BountyMission is 1, and the rest follow implicitly: Arena 2, Tower 3, TopTournament 4.
/// </summary>
public enum TrialType {
	BountyMission = 1, Arena, Tower, TopTournament
};
/// <summary>
/// Eight directions in clockwise order starting from down. Code that steps through directions by
/// adding 1 relies on this order.
/// </summary>
public enum TutorialMaskHandDir{
	TUTORIAL_MASK_HAND_DIR_DOWN,	//下
	TUTORIAL_MASK_HAND_DIR_LEFTDOWN,	//左下
	TUTORIAL_MASK_HAND_DIR_LEFT	,	//左
	TUTORIAL_MASK_HAND_DIR_LEFTUP,	//左上
	TUTORIAL_MASK_HAND_DIR_UP,		//上
	TUTORIAL_MASK_HAND_DIR_RIGHTUP,	//右上
	TUTORIAL_MASK_HAND_DIR_RIGHT	,	//右
	TUTORIAL_MASK_HAND_DIR_RIGHTDOWN,	//右下
}
public enum TutorialMaskTime{
	TUTORIAL_MASK_TIME_NONE,		//一直显示
	TUTORIAL_MASK_TIME_MAX_TIME,	//最大显示时间
	TUTORIAL_MASK_TIME_WAIT_TIME,	//闪烁显示时间
}
/// <summary>
/// A different starting point from TutorialMaskHandDir: here 0 is left, not down. Do not cast
/// between the two enums.
/// </summary>
public enum TutorialMaskVoiceDir {
	TUTORIAL_MASK_VOICE_DIR_LEFT,	//左
	TUTORIAL_MASK_VOICE_DIR_LEFTUP,	//左上
	TUTORIAL_MASK_VOICE_DIR_UP,	//上
	TUTORIAL_MASK_VOICE_DIR_RIGHTUP,	//右上
	TUTORIAL_MASK_VOICE_DIR_RIGHT,	//右
	TUTORIAL_MASK_VOICE_DIR_RIGHTDOWN,	//右下
	TUTORIAL_MASK_VOICE_DIR_DOWN,	//下
	TUTORIAL_MASK_VOICE_DIR_LEFTDOWN,	//左下		
}
}
