using System;

namespace CALTAVIA
{
	/// <summary>
	/// 属性加成目标类型
	/// </summary>
	[Flags]
	public enum AttributeTarget
	{
		/// <summary>
		/// Flags: targets combine with bitwise OR, e.g. Hero | MainHero = 3.
		/// </summary>
		None = 0,				//无目标
		Hero = 1,				//当前英雄
		MainHero = 2,			//主角
		TroopMember = 4,		//阵容成员
		TroopAll = 8,			//阵容全体
		AssistAll = 16		//助阵
	};
	
	/// <summary>
	/// 属性类型
	/// </summary>
	public enum AttributeType
	{
		/// <summary>
		/// Values are stored in data tables; keep them fixed.
		/// </summary>
		NONE = 0,	//无

		/// <summary>
		/// ABS is a flat value and RATE a percentage; most stats come in such pairs.
		/// </summary>
		PHYSIC_ATTACK_ABS = 1,	//物理攻击绝对值
		PHYSIC_ATTACK_RATE = 2,	//物理攻击百分比
		MAGIC_ATTACK_ABS = 3,	//魔法攻击绝对值
		MAGIC_ATTACK_RATE = 4,	//魔法攻击百分比
		PHYSIC_DEFENCE_ABS = 5,	//物理防御绝对值
		PHYSIC_DEFENCE_RATE = 6,	//物理防御百分比
		MAGIC_DEFENCE_ABS = 7,	//魔法防御绝对值
		MAGIC_DEFENCE_RATE = 8,	//魔法防御百分比
		IGNORE_DEFENCE_RATE = 9, //无视防御百分比
		HP = 10,	//生命值绝对值
		HP_RATE = 11,	//生命百分比
		HP_RECOVER = 12,	//每回合恢复的生命值
		ALTERNATE_HP_RECOVER = 13,	//每回合交锋状态下恢复的生命值（回合数计算替换为时间计算）
		PHYSIC_PENETRATION_ABS = 14,	//物理穿透值
		PHYSIC_PENETRATION_RATE = 15,	//物理穿透率
		PHYSIC_PROTECT_RATE = 16,	//物理守护率
		MAGIC_PENETRATION_ABS = 17,	//魔法穿透值
		MAGIC_PENETRATION_RATE = 18,	//魔法穿透率
		MAGIC_PROTECT_RATE = 19,	//魔法守护率
		HOLY_ATTACK_ABS = 20,	//真实伤害
		HOLY_ATTACK_ABS_RESISTANCE = 21,	//抵抗真实伤害
		PHYSIC_CRITICAL = 22,	//物理暴击率
		PHYSIC_CRITICAL_RESISTANCE = 23,	//物理暴击抵抗
		PHYSIC_CRITICAL_RATE = 24,	//物理暴击百分比
		PHYSIC_CRITICAL_RESISTANCE_RATE = 25,	//物理暴击抵抗百分比
		PHYSIC_CRITICAL_DAMAGE = 26,	//物理暴击伤害
		PHYSIC_CRITICAL_RESISTANCE_DAMAGE = 27,	//物理暴击伤害减免
		PHYSIC_VAMPIRISM = 28,	//物理攻击生命偷取
		PHYSIC_ATTACKS_REFLECT = 29,	//对普通攻击的伤害反弹
		CURE_RECOVERY = 30,	//治疗效果
		ALL_RECOVERY = 31,	//恢复效果
		MISS = 32,	//闪避值
		MISS_RATE = 33,	//闪避百分比
		HIT = 34,	//命中值（预留）
		HIT_RATE = 35,	//命中百分比（预留）
		ATTACK_ACCELERATE = 36,	//攻速
		CAST_ACCELERATE = 37,	//施法速度
		CD_REDUCE_RATE = 38,	//冷却缩减百分比
		RAGE_GAINED_RATE = 39,	//怒气回复系数
		ALTERNATE_RAGE_RECOVER = 40,	//每交锋回合恢复的怒气值（回合数计算替换为时间计算）
		DAMAGE_REDUCE_RATE = 41,	//伤害减免百分比
		DAMAGE_ADD_RATE = 42,	//伤害加成百分比
		PHYSIC_DAMAGE_REDUCE_RATE = 43,	//物理伤害减免百分比
		PHYSIC_DAMAGE_ADD_RATE = 44,	//物理伤害加成百分比
		FIRE_DAMAGE_REDUCE_RATE = 45,	//火相性伤害减免百分比
		FIRE_DAMAGE_ADD_RATE = 46,	//火相性伤害加成百分比
		ICE_DAMAGE_REDUCE_RATE = 47,	//水相性伤害减免百分比
		ICE_DAMAGE_ADD_RATE = 48,	//水相性伤害加成百分比
		ELECTRICITY_DAMAGE_REDUCE_RATE = 49,	//电相性伤害减免百分比
		ELECTRICITY_DAMAGE_ADD_RATE = 50,	//电相性伤害加成百分比
		POISON_DAMAGE_REDUCE_RATE = 51,	//毒相性伤害减免百分比
		POISON_DAMAGE_ADD_RATE = 52,	//毒相性伤害加成百分比
		NATURE_DAMAGE_REDUCE_RATE = 53,	//天相性伤害减免百分比
		NATURE_DAMAGE_ADD_RATE = 54,	//天相性伤害加成百分比
		DEMON_DAMAGE_REDUCE_RATE = 55,	//魔相性伤害减免百分比
		DEMON_DAMAGE_ADD_RATE = 56,	//魔相性伤害加成百分比
		ALL_DAMAGE_REDUCE_RATE = 57,	//全相性伤害减免百分比
		ALL_DAMAGE_ADD_RATE = 58,	//全相性伤害加成百分比
		MULTI_TIMES_DAMAGE_RATE = 59,	//多次伤害倍数
		PVP_DAMAGE_REDUCE_RATE = 60,	//竞技场伤害减免
		PVP_DAMAGE_ADD_RATE = 61,		//竞技场伤害增加
		MOVE_SPEED_FIGHT_ABS = 62,	//副本战斗跑速绝对值（冲刺和普通两种速度）
		MOVE_SPEED_TOWN_ABS = 63,	//大厅跑速绝对值
		ATTACK_RAGE_GAINED_RATE = 64,	//普攻获得怒气系数
		DAMAGED_RAGE_GAINED_RATE = 65,	//受击怒气加成.
		INIT_RAGE = 66,	//战斗开始时的初始怒气值
		RAGE_RECOVER = 67,	//每交锋回合恢复的怒气值（回合数计算替换为时间计算）
		ALTERNATE_RECOVER_RATE = 68,	//交锋期间伤害/恢复效果（增减计算过程中，保持原有）
		SKILL_DAMAGE_RATE = 69,	//技能打出伤害（受怒气加成技能低于1.0，大招高于1.0）
		TOWER_DAMAGE_ADD_RATE = 70,		//通天塔伤害增加
		ARENA_DAMAGE_ADD_RATE = 71,		//竞技场伤害增加
		ENDLESS_DAMAGE_ADD_RATE = 72,		//无尽层伤害增加
		TOWER_DAMAGE_REDUCE_RATE = 73,		//通天塔伤害减免
		ARENA_DAMAGE_REDUCE_RATE = 74,		//竞技场伤害减免
		ENDLESS_DAMAGE_REDUCE_RATE = 75,		//无尽层伤害减免
		TOWER_MONEY_ADD_RATE = 76,		//通天塔金币产出增加百分比
		ARENA_MONEY_ADD_RATE = 77,		//竞技场金币产出增加百分比
		ENDLESS_MONEY_ADD_RATE = 78,		//无尽层金币产出增加百分比
		ATTACK_PROVIDE_DEFENCE = 79,	//攻转防比率
		ATTACK_PROVIDE_HP = 80,	//攻转血比率
		DEFENCE_PROVIDE_ATTACK = 81,	//防转攻比率
		DEFENCE_PROVIDE_HP = 82,	//防转血比率
		HP_PROVIDE_ATTACK = 83,	//血转攻比率
		HP_PROVIDE_DEFENCE = 84,	//血转防比率
		SKILL_POWER = 85,	//技能威力
		MISS_CURE_RATE = 86,	//闪避转化为治疗比率
		HURT_DAMAGE_ADD_RATE = 87,	//造成伤害时玩家Hurt值提升比率
		HURT_DAMAGE_REDUCE_RATE = 88,	//承受伤害时玩家Hurt值提升比率
		CURE_RAGE = 89, //治疗转怒气转化比率
		ULTIMATE_DAMAGE_RATE = 90,	//大招伤害比率
		NORMAL_ATTACK_DAMAGE_RATE = 91,	//平砍伤害比率
		DROP_RAGE_GAINED_RATE = 92,	//掉落怒气系数
		RAGE_RETAIN = 93,	//交锋退出后，保留的怒气（需从受伤怒气后扣除）
		ATTACK_RESISTANCE = 94,	//受到普攻伤害减免，百分比（技能和大招不受影响）
		LOST_HP_ENEMY_DAMAGE_ADD_RATE = 95,	//低血量时对敌人伤害加成（每万血量造成伤害加成）
		WEAK_SHIELD = 96,	//弱护盾血量
		WEAK_SHIELD_RECOVER = 97,	//弱护盾每回合恢复
		STRONG_SHIELD = 98,	//强护盾血量
		STRONG_SHIELD_RECOVER = 99,	//强护盾每回合恢复
		FACTIONBOSS_DAMAGE_REDUCE_RATE = 100,		//门派BOSS伤害减免
		FACTIONBOSS_DAMAGE_Add_RATE = 101,		//门派BOSS伤害增加
		WORLD_BOSS_DAMAGE_ADD_RATE = 102,   //世界boss伤害加成
		WORLD_BOSS_DAMAGE_REDUCE_RATE = 103, //世界boss伤害减免
		/// <summary>
		/// Count follows 103, so it equals 104 and sizes arrays indexed by attribute value.
		/// </summary>
		Count
	}
}
