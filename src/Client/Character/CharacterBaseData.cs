/*
 * Holds one character's combat stat block: level and power figures, a ranged Hp value, a long list
 * of AttributeVariable stats, a map of status values and two damage ratios. InitHeroData fills the
 * level, power, grade, star and eidolon figures from the player registry, and InitEidolonData lets
 * a summoned unit take those same figures from its master's block. GetVariableValue is the numeric
 * lookup by RealAttributeType: it answers level, power, Hp and eidolon keys itself and hands every
 * other key to GetAttributeVariable. CopyFrom/CopyAttributeFrom and ReadBinary/WriteBinary list
 * each field by hand, so a new stat must be added to all four, with the read and write lists in
 * identical order; Equals instead finds the public fields by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CALTAVIA;
using Unique;

namespace Client.Character
{
	/// <summary>
	/// The stat fields are readonly references, so the stat objects themselves are never replaced;
	/// copying and deserializing call CopyFrom or ReadBinary on each one and change its contents in
	/// place.
	/// </summary>
	public class CharacterBaseData
	{
		/// <summary>
		/// Starts at 1 and in this class is changed only by CopyAttributeFrom and ReadBinary; it is
		/// separate from RoleLevel, which InitHeroData takes from the player.
		/// </summary>
		public int Level = 1;
		/// <summary>
		/// Stays -1 until InitHeroData copies the hero data's grade; CopyAttributeFrom and
		/// ReadBinary also overwrite it.
		/// </summary>
		public int CaptainGrade = -1;
		/// <summary>
		/// The only stat kept as a ranged long value. GetVariableValue reads its Value and Max for
		/// all the Hp-based keys, GetAttributeVariable returns null for REAL_HP, and Equals skips
		/// this field when comparing.
		/// </summary>
		public readonly RangeAttributeVariable_long Hp = new RangeAttributeVariable_long(0d, 100, 100, 1, 0, 1, 0);

		/// <summary>
		/// Each stat from here on is reached by key through a case in GetAttributeVariable; a stat
		/// without such a case can still be copied and serialized but not looked up by
		/// RealAttributeType.
		/// </summary>
		public readonly AttributeVariable PhysicAttack = new AttributeVariable();
		public readonly AttributeVariable PhysicDefence = new AttributeVariable();
		public readonly AttributeVariable IgnoreDefence = new AttributeVariable();

		public readonly AttributeVariable HpRecover = new AttributeVariable();
		public readonly AttributeVariable AlternateHpRecover = new AttributeVariable();

		public readonly AttributeVariable PhysicPenetrationAbs = new AttributeVariable();
		public readonly AttributeVariable PhysicPenetrationRate = new AttributeVariable();
		public readonly AttributeVariable PhysicProtectRate = new AttributeVariable();
		public readonly AttributeVariable MagicPenetrationRate = new AttributeVariable();
		public readonly AttributeVariable MagicProtectRate = new AttributeVariable();

		public readonly AttributeVariable HolyAttackAbs = new AttributeVariable();
		public readonly AttributeVariable HolyAttackAbsResistance = new AttributeVariable();

		public readonly AttributeVariable PhysicCritical = new AttributeVariable();
		public readonly AttributeVariable PhysicCriticalResistance = new AttributeVariable();
		public readonly AttributeVariable PhysicCriticalRate = new AttributeVariable(0, 1, 0, false);
		public readonly AttributeVariable PhysicCriticalResistanceRate = new AttributeVariable(0, 1, 0, false);
		public readonly AttributeVariable PhysicCriticalDamage = new AttributeVariable();
		public readonly AttributeVariable PhysicCriticalResistanceDamage = new AttributeVariable();
		
		public readonly AttributeVariable PhysicVampirism = new AttributeVariable();
		public readonly AttributeVariable PhysicAttacksReflect = new AttributeVariable();
		public readonly AttributeVariable CureRecovery = new AttributeVariable();
		public readonly AttributeVariable AllRecovery = new AttributeVariable();

		public readonly AttributeVariable Miss = new AttributeVariable();
		public readonly AttributeVariable MissRate = new AttributeVariable(0, 1, 0, false);
		public readonly AttributeVariable Hit = new AttributeVariable();
		public readonly AttributeVariable HitRate = new AttributeVariable(0, 1, 0, false);

		public readonly AttributeVariable AttackAccelerate = new AttributeVariable();
		public readonly AttributeVariable CastAccelerate = new AttributeVariable();
		public readonly AttributeVariable CdReduceRate = new AttributeVariable();

		public readonly AttributeVariable RageGainedRate = new AttributeVariable();
		public readonly AttributeVariable AlternateRageRecover = new AttributeVariable();

		public readonly AttributeVariable DamageReduceRate = new AttributeVariable(0, 1, 0, false);
		public readonly AttributeVariable DamageAddRate = new AttributeVariable(0, 1, 0, false);

		public readonly AttributeVariable PhysicDamageReduceRate = new AttributeVariable();
		public readonly AttributeVariable PhysicDamageAddRate = new AttributeVariable();
		public readonly AttributeVariable FireDamageReduceRate = new AttributeVariable();
		public readonly AttributeVariable FireDamageAddRate = new AttributeVariable();
		public readonly AttributeVariable IceDamageReduceRate = new AttributeVariable();
		public readonly AttributeVariable IceDamageAddRate = new AttributeVariable();
		public readonly AttributeVariable NatureDamageReduceRate = new AttributeVariable();
		public readonly AttributeVariable NatureDamageAddRate = new AttributeVariable();
		public readonly AttributeVariable DemonDamageReduceRate = new AttributeVariable();
		public readonly AttributeVariable DemonDamageAddRate = new AttributeVariable();
		public readonly AttributeVariable MultiTimesDamageRate = new AttributeVariable();

		public readonly AttributeVariable MoveSpeed = new AttributeVariable();
		/// <summary>
		/// AngularSpeed and SkillDamageRate are the only stats whose first constructor argument is
		/// nonzero (360 and 1), so a fresh block does not start them at the same value as the
		/// others.
		/// </summary>
		public readonly AttributeVariable AngularSpeed = new AttributeVariable(360f, 1, 0, true);

		public readonly AttributeVariable AttackRageGainedRate = new AttributeVariable();
		public readonly AttributeVariable DamagedRageGainedRate = new AttributeVariable();

		public readonly AttributeVariable PVEShieldDamageAddRate = new AttributeVariable(0, 1, 0, false);
		public readonly AttributeVariable PVEShieldDamageReduceRate = new AttributeVariable(0, 1, 0, false);//equipShield
		
		public readonly AttributeVariable InitRage = new AttributeVariable();
		public readonly AttributeVariable RageRecover = new AttributeVariable();
		public readonly AttributeVariable AlternateRecoverRate = new AttributeVariable();
		
		public readonly AttributeVariable SkillDamageRate = new AttributeVariable(1, 1, 0, true);
		
		/// <summary>
		/// These three money rates are copied, serialized and compared, but GetAttributeVariable
		/// puts their keys in the group that returns null, so GetVariableValue gives 0 for them.
		/// </summary>
		public readonly AttributeVariable TowerMoneyAddRate = new AttributeVariable();
		public readonly AttributeVariable ArenaMoneyAddRate = new AttributeVariable();
		public readonly AttributeVariable EndlessMoneyAddRate = new AttributeVariable();

		public readonly AttributeVariable AttackProvideDefence = new AttributeVariable(); //攻击提供防御
		public readonly AttributeVariable AttackProvideHp = new AttributeVariable(); //攻击提供血量
		public readonly AttributeVariable DefenceProvideAttack = new AttributeVariable(); //防御提供攻击
		public readonly AttributeVariable DefenceProvideHp = new AttributeVariable(); //防御提供血量
		public readonly AttributeVariable HpProvideAttack = new AttributeVariable(); //血量提供攻击
		public readonly AttributeVariable HpProvideDefence = new AttributeVariable(); //血量提供防御

		public readonly AttributeVariable MissCureRate = new AttributeVariable(); // miss折算为治疗

		public readonly AttributeVariable HurtDamageAddRate = new AttributeVariable(); //血量减少百分比伤害增加
		public readonly AttributeVariable HurtDamageReduceRate = new AttributeVariable(); //血量减少百分比伤害减少
		public readonly AttributeVariable UltimateDamageRate = new AttributeVariable(); //大招伤害增加
		public readonly AttributeVariable NormalAttackDamageRate = new AttributeVariable(); //普通攻击伤害增加
		public readonly AttributeVariable DropRageGainedRate = new AttributeVariable();	//攻击无法生效，则获得额外的怒气系数
		public readonly AttributeVariable RageRetain = new AttributeVariable();	//怒气保留百分比
		
		public readonly AttributeVariable FightPowerDamageAddRate = new AttributeVariable(0, 1, 0, false); //根据当前战力增加百分比伤害
		public readonly AttributeVariable FightPowerDamageReduceRate = new AttributeVariable(0, 1, 0, false); //根据当前战力减少百分比伤害

		//增加百分比伤害，减少百分比伤害时会增加抗性
		public readonly AttributeVariable AttackResistance = new AttributeVariable(); //百分比伤害的抗性

		public readonly AttributeVariable LostHpEnemyDamageAddRate = new AttributeVariable(); //对已损血敌人的伤害增伤
		public readonly AttributeVariable PvpDamageReduceRate = new AttributeVariable(); //pvp伤害减少影响
		public readonly AttributeVariable PvpDamageAddRate = new AttributeVariable(); //pvp伤害增加影响

		public readonly AttributeVariable TowerDamageAddRate = new AttributeVariable(); //斗塔增伤
		public readonly AttributeVariable ArenaDamageAddRate = new AttributeVariable(); //PVP增伤
		public readonly AttributeVariable EndlessDamageAddRate = new AttributeVariable(); //无尽之塔伤害增伤
		public readonly AttributeVariable TowerDamageReduceRate = new AttributeVariable(); //斗塔免伤
		public readonly AttributeVariable ArenaDamageReduceRate = new AttributeVariable(); //PVP免伤
		public readonly AttributeVariable EndlessDamageReduceRate = new AttributeVariable(); //无尽之塔伤害免伤

		public readonly AttributeVariable FactionBossDamageAddRate = new AttributeVariable(); //公会boss伤害增伤
		public readonly AttributeVariable FactionBossDamageReduceRate = new AttributeVariable(); //公会boss伤害免伤

		public readonly AttributeVariable WorldBossDamageAddRate = new AttributeVariable(); //世界boss伤害增伤
		public readonly AttributeVariable WorldBossDamageReduceRate = new AttributeVariable(); //世界boss伤害免伤

		/// <summary>
		/// Maps an int id to a float. CopyFrom replaces its whole contents, CopyAttributeFrom
		/// leaves it alone, ReadBinary and WriteBinary store it as a count followed by id/value
		/// pairs, and Equals skips it.
		/// </summary>
		public readonly Dictionary<int, float> StatusValues = new Dictionary<int, float>();

		/// <summary>
		/// Both ratios start at 1, are copied by CopyAttributeFrom and are the last two values in
		/// the binary layout, after the status map.
		/// </summary>
		public float HurtActualRatio = 1f;
		public float DamageFactor = 1f;

		/// <summary>
		/// Copied only by CopyFrom, not CopyAttributeFrom, so copying attributes alone keeps this
		/// block's own ID.
		/// </summary>
		public int ID = 0;
		/// <summary>
		/// Taken from the player's level in InitHeroData; GetVariableValue returns it for
		/// REAL_ROLE_LEVEL and squares it for REAL_ROLE_LEVEL2.
		/// </summary>
		public int RoleLevel;
		public long FightPower;
		public int ActiveEidolonLevel;
		/// <summary>
		/// Kept as a float, so InitHeroData narrows the double-sized attribute value it reads from
		/// the eidolon manager.
		/// </summary>
		public float EidolonTotalCoins;
		public int Star;
		/// <summary>
		/// InitHeroData never sets this; it arrives only through InitEidolonData, CopyAttributeFrom
		/// or ReadBinary, and GetVariableValue returns it for REAL_AVERAGE_ATTACK.
		/// </summary>
		public double AvgAttack;
		
		/// <summary>
		/// Fills the player-derived figures for a hero: role level and fight power from the Player
		/// found by roleId, captain grade and star from data, and eidolon figures only when that
		/// player is the host. None of the AttributeVariable stats or Hp are touched here.
		/// </summary>
		public void InitHeroData(PlayerId roleId, DataHero data)
		{
			// On a null data, a missing manager or an unknown player the method returns early and
			// every field keeps whatever value it already had, not a reset value.
			if (data == null || PlayerManager.Instance == null)
				return;

			Player player = PlayerManager.Instance.GetPlayer(roleId);
			if (player == null)
				return;

			RoleLevel = player.Level;
			FightPower = player.FightPower;
			CaptainGrade = data.CaptainGrade;
			Star = data.Star;
			
			// Compares Player references, so only the exact object the manager reports as host
			// gets the eidolon figures; every other player's hero gets 0 for both.
			if(player == PlayerManager.Instance.GetHostPlayer())
			{
				// A missing eidolon manager gives 0 for both figures rather than throwing, so
				// heroes built before that manager exists report no eidolon level.
				ActiveEidolonLevel 		= Bean<EidolonMan>.Instance == null ? 0: Bean<EidolonMan>.Instance.ActiveEidolonLevel;
				EidolonTotalCoins 		= Bean<EidolonMan>.Instance == null ? 0: (float)Bean<EidolonMan>.Instance.GetAttributeValue(RealAttributeType.REAL_EIDOLON_TOTAL_COINS);
			}
			else
			{
				ActiveEidolonLevel 	= 0;
				EidolonTotalCoins	= 0;
			}
		}

		/// <summary>
		/// Gives a summoned unit the master's role level, fight power, average attack and eidolon
		/// figures, so GetVariableValue answers those keys the same for both; Level, CaptainGrade,
		/// Star, Hp and every stat keep this block's own values. A null master leaves everything
		/// unchanged.
		/// </summary>
		public void InitEidolonData(CharacterBaseData masterBaseData)
		{
			if (masterBaseData == null)
				return;
			
			RoleLevel 				= masterBaseData.RoleLevel;
			FightPower 				= masterBaseData.FightPower;
			AvgAttack 				= masterBaseData.AvgAttack;
			ActiveEidolonLevel 		= masterBaseData.ActiveEidolonLevel;
			EidolonTotalCoins 		= masterBaseData.EidolonTotalCoins;
		}

		/// <summary>
		/// Full copy: the ID, every attribute and ratio through CopyAttributeFrom, and then the
		/// status map. A null source does nothing.
		/// </summary>
		public void CopyFrom(CharacterBaseData from)
		{
			if (from == null)
				return;

			ID = from.ID;
			CopyAttributeFrom(from);

			// Clearing first makes the result match the source exactly, so ids present only in
			// this block do not survive the copy.
			StatusValues.Clear();
			foreach (var kv in from.StatusValues)
			{
				StatusValues[kv.Key] = kv.Value;
			}
		}

		/// <summary>
		/// Copies every scalar, Hp and each stat from another block, leaving ID and StatusValues as
		/// they were. There is no null check, so a null source throws NullReferenceException;
		/// CopyFrom checks before calling.
		/// </summary>
		public void CopyAttributeFrom(CharacterBaseData from)
		{
			Level = from.Level;
			RoleLevel = from.RoleLevel;
			FightPower = from.FightPower;
			ActiveEidolonLevel = from.ActiveEidolonLevel;
			EidolonTotalCoins = from.EidolonTotalCoins;
			CaptainGrade = from.CaptainGrade;
			Star = from.Star;
			AvgAttack = from.AvgAttack;
			HurtActualRatio = from.HurtActualRatio;
			DamageFactor = from.DamageFactor;
			
			// Hp and each stat are copied through their own CopyFrom, so the two blocks keep
			// separate stat objects and later changes to one do not show in the other.
			Hp.CopyFrom(from.Hp);
			
			PhysicAttack.CopyFrom(from.PhysicAttack);
			PhysicDefence.CopyFrom(from.PhysicDefence);
			IgnoreDefence.CopyFrom(from.IgnoreDefence);
			HpRecover.CopyFrom(from.HpRecover);
			AlternateHpRecover.CopyFrom(from.AlternateHpRecover);
			
			PhysicPenetrationAbs.CopyFrom(from.PhysicPenetrationAbs);
			PhysicPenetrationRate.CopyFrom(from.PhysicPenetrationRate);
			PhysicProtectRate.CopyFrom(from.PhysicProtectRate);
			MagicPenetrationRate.CopyFrom(from.MagicPenetrationRate);
			MagicProtectRate.CopyFrom(from.MagicProtectRate);
			
			HolyAttackAbs.CopyFrom(from.HolyAttackAbs);
			HolyAttackAbsResistance.CopyFrom(from.HolyAttackAbsResistance);
			
			PhysicCritical.CopyFrom(from.PhysicCritical);
			PhysicCriticalResistance.CopyFrom(from.PhysicCriticalResistance);
			PhysicCriticalRate.CopyFrom(from.PhysicCriticalRate);
			PhysicCriticalResistanceRate.CopyFrom(from.PhysicCriticalResistanceRate);
			PhysicCriticalDamage.CopyFrom(from.PhysicCriticalDamage);
			PhysicCriticalResistanceDamage.CopyFrom(from.PhysicCriticalResistanceDamage);
			
			PhysicVampirism.CopyFrom(from.PhysicVampirism);
			PhysicAttacksReflect.CopyFrom(from.PhysicAttacksReflect);
			CureRecovery.CopyFrom(from.CureRecovery);
			AllRecovery.CopyFrom(from.AllRecovery);
			
			Miss.CopyFrom(from.Miss);
			MissRate.CopyFrom(from.MissRate);
			Hit.CopyFrom(from.Hit);
			HitRate.CopyFrom(from.HitRate);
			
			AttackAccelerate.CopyFrom(from.AttackAccelerate);
			CastAccelerate.CopyFrom(from.CastAccelerate);
			CdReduceRate.CopyFrom(from.CdReduceRate);
			
			RageGainedRate.CopyFrom(from.RageGainedRate);
			AlternateRageRecover.CopyFrom(from.AlternateRageRecover);

			DamageReduceRate.CopyFrom(from.DamageReduceRate);
			DamageAddRate.CopyFrom(from.DamageAddRate);
			
			PhysicDamageReduceRate.CopyFrom(from.PhysicDamageReduceRate);
			PhysicDamageAddRate.CopyFrom(from.PhysicDamageAddRate);
			FireDamageReduceRate.CopyFrom(from.FireDamageReduceRate);
			FireDamageAddRate.CopyFrom(from.FireDamageAddRate);
			IceDamageReduceRate.CopyFrom(from.IceDamageReduceRate);
			IceDamageAddRate.CopyFrom(from.IceDamageAddRate);
			NatureDamageReduceRate.CopyFrom(from.NatureDamageReduceRate);
			NatureDamageAddRate.CopyFrom(from.NatureDamageAddRate);
			DemonDamageReduceRate.CopyFrom(from.DemonDamageReduceRate);
			DemonDamageAddRate.CopyFrom(from.DemonDamageAddRate);
			MultiTimesDamageRate.CopyFrom(from.MultiTimesDamageRate);

			PvpDamageReduceRate.CopyFrom(from.PvpDamageReduceRate);
			PvpDamageAddRate.CopyFrom(from.PvpDamageAddRate);
			
			MoveSpeed.CopyFrom(from.MoveSpeed);
			AngularSpeed.CopyFrom(from.AngularSpeed);
			AttackRageGainedRate.CopyFrom(from.AttackRageGainedRate);
			DamagedRageGainedRate.CopyFrom(from.DamagedRageGainedRate);
			
			InitRage.CopyFrom(from.InitRage);
			RageRecover.CopyFrom(from.RageRecover);
			AlternateRecoverRate.CopyFrom(from.AlternateRecoverRate);

			SkillDamageRate.CopyFrom(from.SkillDamageRate);

			TowerDamageAddRate.CopyFrom(from.TowerDamageAddRate);
			ArenaDamageAddRate.CopyFrom(from.ArenaDamageAddRate);
			EndlessDamageAddRate.CopyFrom(from.EndlessDamageAddRate);
			TowerDamageReduceRate.CopyFrom(from.TowerDamageReduceRate);
			ArenaDamageReduceRate.CopyFrom(from.ArenaDamageReduceRate);
			EndlessDamageReduceRate.CopyFrom(from.EndlessDamageReduceRate);

			TowerMoneyAddRate.CopyFrom(from.TowerMoneyAddRate);
			ArenaMoneyAddRate.CopyFrom(from.ArenaMoneyAddRate);
			EndlessMoneyAddRate.CopyFrom(from.EndlessMoneyAddRate);

			AttackProvideDefence.CopyFrom(from.AttackProvideDefence);
			AttackProvideHp.CopyFrom(from.AttackProvideHp);
			DefenceProvideAttack.CopyFrom(from.DefenceProvideAttack);
			DefenceProvideHp.CopyFrom(from.DefenceProvideHp);
			HpProvideAttack.CopyFrom(from.HpProvideAttack);
			HpProvideDefence.CopyFrom(from.HpProvideDefence);

			MissCureRate.CopyFrom(from.MissCureRate);
			
			HurtDamageAddRate.CopyFrom(from.HurtDamageAddRate);
			HurtDamageReduceRate.CopyFrom(from.HurtDamageReduceRate);
			UltimateDamageRate.CopyFrom(from.UltimateDamageRate);
			NormalAttackDamageRate.CopyFrom(from.NormalAttackDamageRate);
			
			DropRageGainedRate.CopyFrom(from.DropRageGainedRate);
			RageRetain.CopyFrom(from.RageRetain);
			
			AttackResistance.CopyFrom(from.AttackResistance);
			LostHpEnemyDamageAddRate.CopyFrom(from.LostHpEnemyDamageAddRate);

			FactionBossDamageReduceRate.CopyFrom(from.FactionBossDamageReduceRate);
			FactionBossDamageAddRate.CopyFrom(from.FactionBossDamageAddRate);

			WorldBossDamageAddRate.CopyFrom(from.WorldBossDamageAddRate);
			WorldBossDamageReduceRate.CopyFrom(from.WorldBossDamageReduceRate);

			PVEShieldDamageAddRate.CopyFrom(from.PVEShieldDamageAddRate);
			PVEShieldDamageReduceRate.CopyFrom(from.PVEShieldDamageReduceRate);
			FightPowerDamageAddRate.CopyFrom(from.FightPowerDamageAddRate);
			FightPowerDamageReduceRate.CopyFrom(from.FightPowerDamageReduceRate);
		}
		
		/// <summary>
		/// Maps a RealAttributeType to the matching stat object so callers can read or change it.
		/// Keys that are computed elsewhere or have no stat object here return null, and any key
		/// not listed at all also logs a warning naming it before returning null.
		/// </summary>
		public AttributeVariable GetAttributeVariable(RealAttributeType key)
		{
			switch (key)
			{
				case RealAttributeType.REAL_PHYSIC_ATTACK:
					return PhysicAttack;
				case RealAttributeType.REAL_PHYSIC_DEFENCE:
					return PhysicDefence;
				case RealAttributeType.REAL_IGNORE_DEFENCE:
					return IgnoreDefence;
				case RealAttributeType.REAL_HP_RECOVER:
					return HpRecover;
				case RealAttributeType.REAL_ALTERNATE_HP_RECOVER:
					return AlternateHpRecover;
				case RealAttributeType.REAL_PHYSIC_PENETRATION_RATE:
					return PhysicPenetrationRate;
				case RealAttributeType.REAL_MAGIC_PENETRATION_RATE:
					return MagicPenetrationRate;
				case RealAttributeType.REAL_HOLY_ATTACK_ABS:
					return HolyAttackAbs;
				case RealAttributeType.REAL_HOLY_ATTACK_ABS_RESISTANCE:
					return HolyAttackAbsResistance;
				case RealAttributeType.REAL_PHYSIC_CRITICAL:
					return PhysicCritical;
				case RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE:
					return PhysicCriticalResistance;
				case RealAttributeType.REAL_PHYSIC_CRITICAL_RATE:
					return PhysicCriticalRate;
				case RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_RATE:
					return PhysicCriticalResistanceRate;
				case RealAttributeType.REAL_PHYSIC_CRITICAL_DAMAGE:
					return PhysicCriticalDamage;
				case RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_DAMAGE:
					return PhysicCriticalResistanceDamage;
				case RealAttributeType.REAL_PHYSIC_VAMPIRISM:
					return PhysicVampirism;
				case RealAttributeType.REAL_PHYSIC_ATTACKS_REFLECT:
					return PhysicAttacksReflect;
				case RealAttributeType.REAL_CURE_RECOVERY:
					return CureRecovery;
				case RealAttributeType.REAL_ALL_RECOVERY:
					return AllRecovery;
				case RealAttributeType.REAL_MISS:
					return Miss;
				case RealAttributeType.REAL_MISS_RATE:
					return MissRate;
				case RealAttributeType.REAL_HIT:
					return Hit;
				case RealAttributeType.REAL_HIT_RATE:
					return HitRate;
				case RealAttributeType.REAL_ATTACK_ACCELERATE:
					return AttackAccelerate;
				case RealAttributeType.REAL_CAST_ACCELERATE:
					return CastAccelerate;
				case RealAttributeType.REAL_CD_REDUCE_RATE:
					return CdReduceRate;
				case RealAttributeType.REAL_RAGE_GAINED_RATE:
					return RageGainedRate;
				case RealAttributeType.REAL_ALTERNATE_RAGE_RECOVER:
					return AlternateRageRecover;
				case RealAttributeType.REAL_DAMAGE_REDUCE_RATE:
					return DamageReduceRate;
				case RealAttributeType.REAL_DAMAGE_ADD_RATE:
					return DamageAddRate;
				case RealAttributeType.REAL_PHYSIC_DAMAGE_REDUCE_RATE:
					return PhysicDamageReduceRate;
				case RealAttributeType.REAL_PHYSIC_DAMAGE_ADD_RATE:
					return PhysicDamageAddRate;
				case RealAttributeType.REAL_FIRE_DAMAGE_REDUCE_RATE:
					return FireDamageReduceRate;
				case RealAttributeType.REAL_FIRE_DAMAGE_ADD_RATE:
					return FireDamageAddRate;
				case RealAttributeType.REAL_ICE_DAMAGE_REDUCE_RATE:
					return IceDamageReduceRate;
				case RealAttributeType.REAL_ICE_DAMAGE_ADD_RATE:
					return IceDamageAddRate;
				case RealAttributeType.REAL_NATURE_DAMAGE_REDUCE_RATE:
					return NatureDamageReduceRate;
				case RealAttributeType.REAL_NATURE_DAMAGE_ADD_RATE:
					return NatureDamageAddRate;
				case RealAttributeType.REAL_DEMON_DAMAGE_REDUCE_RATE:
					return DemonDamageReduceRate;
				case RealAttributeType.REAL_DEMON_DAMAGE_ADD_RATE:
					return DemonDamageAddRate;
				case RealAttributeType.REAL_MULTI_TIMES_DAMAGE_RATE:
					return MultiTimesDamageRate;
				case RealAttributeType.REAL_PVP_DAMAGE_REDUCE_RATE:
					return PvpDamageReduceRate;
				case RealAttributeType.REAL_PVP_DAMAGE_ADD_RATE:
					return PvpDamageAddRate;
				case RealAttributeType.REAL_MOVE_SPEED:
					return MoveSpeed;
				case RealAttributeType.REAL_ATTACK_RAGE_GAINED_RATE:
					return AttackRageGainedRate;
				case RealAttributeType.REAL_DAMAGED_RAGE_GAINED_RATE:
					return DamagedRageGainedRate;
				case RealAttributeType.REAL_RAGE_RECOVER:
					return RageRecover;
				case RealAttributeType.REAL_ALTERNATE_RECOVER_RATE:
					return AlternateRecoverRate;
				case RealAttributeType.REAL_SKILL_DAMAGE_RATE:
					return SkillDamageRate;
				case RealAttributeType.REAL_INIT_RAGE:
					return InitRage;
				case RealAttributeType.REAL_TOWER_DAMAGE_ADD_RATE:
					return TowerDamageAddRate;
				case RealAttributeType.REAL_ARENA_DAMAGE_ADD_RATE:
					return ArenaDamageAddRate;
				case RealAttributeType.REAL_ENDLESS_DAMAGE_ADD_RATE:
					return EndlessDamageAddRate;
				case RealAttributeType.REAL_TOWER_DAMAGE_REDUCE_RATE:
					return TowerDamageReduceRate;
				case RealAttributeType.REAL_ARENA_DAMAGE_REDUCE_RATE:
					return ArenaDamageReduceRate;
				case RealAttributeType.REAL_ENDLESS_DAMAGE_REDUCE_RATE:
					return EndlessDamageReduceRate;
				case RealAttributeType.REAL_ATTACK_PROVIDE_DEFENCE:
					return AttackProvideDefence;
				case RealAttributeType.REAL_ATTACK_PROVIDE_HP:
					return AttackProvideHp;
				case RealAttributeType.REAL_DEFENCE_PROVIDE_ATTACK:
					return DefenceProvideAttack;
				case RealAttributeType.REAL_DEFENCE_PROVIDE_HP:
					return DefenceProvideHp;
				case RealAttributeType.REAL_HP_PROVIDE_ATTACK:
					return HpProvideAttack;
				case RealAttributeType.REAL_HP_PROVIDE_DEFENCE:
					return HpProvideDefence;
				case RealAttributeType.REAL_MISS_CURE_RATE:
					return MissCureRate;
				case RealAttributeType.REAL_HURT_DAMAGE_ADD_RATE:
					return HurtDamageAddRate;
				case RealAttributeType.REAL_HURT_DAMAGE_REDUCE_RATE:
					return HurtDamageReduceRate;
				case RealAttributeType.REAL_ULTIMATE_DAMAGE_RATE:
					return UltimateDamageRate;
				case RealAttributeType.REAL_NORMAL_ATTACK_DAMAGE_RATE:
					return NormalAttackDamageRate;
				case RealAttributeType.REAL_DROP_RAGE_GAINED_RATE:
					return DropRageGainedRate;
				case RealAttributeType.REAL_RAGE_RETAIN:
					return RageRetain;
				case RealAttributeType.REAL_FIGHTPOWER_DAMAGE_ADD_RATE:
					return FightPowerDamageAddRate;
				case RealAttributeType.REAL_FIGHTPOWER_DAMAGE_REDUCE_RATE:
					return FightPowerDamageReduceRate;
				case RealAttributeType.REAL_ATTACK_RESISTANCE:
					return AttackResistance;
				case RealAttributeType.REAL_LOST_HP_ENEMY_DAMAGE_ADD_RATE:
					return LostHpEnemyDamageAddRate;
				case RealAttributeType.REAL_PVE_SHIELD_DAMAGE_ADD_RATE:
					return PVEShieldDamageAddRate;
				case RealAttributeType.REAL_PVE_SHIELD_DAMAGE_REDUCE_RATE:
					return PVEShieldDamageReduceRate;

				case RealAttributeType.REAL_FACTIONBOSS_DAMAGE_REDUCE_RATE:
					return FactionBossDamageReduceRate;
				case RealAttributeType.REAL_FACTIONBOSS_DAMAGE_ADD_RATE:
					return FactionBossDamageAddRate;
				case RealAttributeType.REAL_WORLD_BOSS_DAMAGE_ADD_RATE:
					return WorldBossDamageAddRate;
				case RealAttributeType.REAL_WORLD_BOSS_DAMAGE_REDUCE_RATE:
					return WorldBossDamageReduceRate;

				// These keys are either answered directly by GetVariableValue (level, fight power,
				// Hp, eidolon, average attack) or have no object reachable by key here; they
				// return null without a warning.
				case RealAttributeType.REAL_NONE:
				case RealAttributeType.REAL_FIGHTPOWER:
				case RealAttributeType.REAL_HP:
				case RealAttributeType.REAL_ROLE_LEVEL:
				case RealAttributeType.REAL_ROLE_LEVEL2:
				case RealAttributeType.REAL_LOST_HP:
				case RealAttributeType.REAL_LOST_HP_RATE:
				case RealAttributeType.REAL_NOW_HP:
				case RealAttributeType.REAL_NOW_HP_RATE:
				case RealAttributeType.REAL_EIDOLON_LEVEL:
				case RealAttributeType.REAL_EIDOLON_TOTAL_LEVEL:
				case RealAttributeType.REAL_EIDOLON_TOTAL_COINS:
				case RealAttributeType.REAL_TOWER_MONEY_ADD_RATE:
				case RealAttributeType.REAL_ARENA_MONEY_ADD_RATE:
				case RealAttributeType.REAL_ENDLESS_MONEY_ADD_RATE:
				case RealAttributeType.REAL_AVERAGE_ATTACK:
					{
						break;
					}
				// C# switch cases do not depend on their order, so these three still return their
				// fields even though they follow the null group.
				case RealAttributeType.REAL_PHYSIC_PENETRATION_ABS:
					return PhysicPenetrationAbs;
				case RealAttributeType.REAL_PHYSIC_PROTECT_RATE:
					return PhysicProtectRate;
				case RealAttributeType.REAL_MAGIC_PROTECT_RATE:
					return MagicProtectRate;
				// Any key value not named above lands here, logs a warning with the key and
				// returns null.
				default:
					{
						LogMan.Warning("策划大哥，{0}属性已经不用了，改改配置吧~", key);
						break;
					}

			}

			// Reached only after a break, so null means the key has no stat object here;
			// GetVariableValue turns that null into 0.
			return null;
		}
		
		/// <summary>
		/// Returns one number for any key. Level, power, Hp and eidolon keys are answered from the
		/// plain fields; every other key is read as the Value64 of the object from
		/// GetAttributeVariable, or 0 when there is none. The now flag affects only REAL_HP.
		/// </summary>
		public double GetVariableValue(RealAttributeType key, bool now = false)
		{
			switch (key)
			{
				case RealAttributeType.REAL_NONE:
					return 0;
				case RealAttributeType.REAL_ROLE_LEVEL:
					return RoleLevel;
				case RealAttributeType.REAL_ROLE_LEVEL2:
					// Squared in int arithmetic before widening to double; for example a role
					// level of 30 gives 900.
					return RoleLevel * RoleLevel;
				case RealAttributeType.REAL_FIGHTPOWER:
					return FightPower;
				case RealAttributeType.REAL_LOST_HP:
					// Hp lost so far; with Max 1000 and Value 250 this returns 750.
					return Hp.Max - Hp.Value;
				case RealAttributeType.REAL_LOST_HP_RATE:
					// Fraction of Hp lost; the 1f factor makes the division floating-point, so Max
					// 1000 and Value 250 give 1 - 0.25 = 0.75 instead of an integer quotient.
					return 1f - 1f * Hp.Value / Convert.ToInt64(Hp.Max);
				case RealAttributeType.REAL_NOW_HP:
					return Hp.Value;
				case RealAttributeType.REAL_NOW_HP_RATE:
					// Fraction of Hp remaining, the complement of REAL_LOST_HP_RATE: the same Max
					// 1000 and Value 250 give 0.25.
					return 1f * Hp.Value / Convert.ToInt64(Hp.Max);
				case RealAttributeType.REAL_HP:
					// With now set the current Hp is returned; otherwise the maximum, so a caller
					// asking for REAL_HP without now gets 1000 in the example above regardless of
					// damage taken.
					if (now)
					{
						return Hp.Value;
					}

					return Hp.Max;
				case RealAttributeType.REAL_EIDOLON_LEVEL:
					return ActiveEidolonLevel;
				case RealAttributeType.REAL_EIDOLON_TOTAL_COINS:
					return EidolonTotalCoins;
				case RealAttributeType.REAL_AVERAGE_ATTACK:
					return AvgAttack;
			}

			// Keys such as REAL_EIDOLON_TOTAL_LEVEL or the money rates reach here and get null
			// back, so they read as 0.
			AttributeVariable value = GetAttributeVariable(key);
			return value != null ? value.Value64 : 0;
		}

		/// <summary>
		/// Reads a block in the exact order WriteBinary writes it: a fixed header of scalars, Hp,
		/// each stat in a fixed sequence, the status map, then the two ratios. Any change to the
		/// order or to one side only shifts every later value and corrupts the rest of the read.
		/// </summary>
		public void ReadBinary(BinaryReader reader)
		{
			// Header layout: ID, Level, RoleLevel as int32, FightPower as int64,
			// ActiveEidolonLevel as int32, EidolonTotalCoins as single, CaptainGrade and Star as
			// int32, AvgAttack as double.
			ID = reader.ReadInt32();

			Level = reader.ReadInt32();
			RoleLevel = reader.ReadInt32();
			FightPower = reader.ReadInt64();
			ActiveEidolonLevel = reader.ReadInt32();
			EidolonTotalCoins = reader.ReadSingle();
			CaptainGrade = reader.ReadInt32();
			Star = reader.ReadInt32();
			AvgAttack = reader.ReadDouble();

			// Each stat reads its own encoding from the same reader, so the reader's position
			// after each call is where the next field begins.
			Hp.ReadBinary(reader);

			PhysicAttack.ReadBinary(reader);
			PhysicDefence.ReadBinary(reader);
			IgnoreDefence.ReadBinary(reader);
			HpRecover.ReadBinary(reader);
			AlternateHpRecover.ReadBinary(reader);

			PhysicPenetrationAbs.ReadBinary(reader);
			PhysicPenetrationRate.ReadBinary(reader);
			PhysicProtectRate.ReadBinary(reader);
			MagicPenetrationRate.ReadBinary(reader);
			MagicProtectRate.ReadBinary(reader);

			HolyAttackAbs.ReadBinary(reader);
			HolyAttackAbsResistance.ReadBinary(reader);

			PhysicCritical.ReadBinary(reader);
			PhysicCriticalResistance.ReadBinary(reader);
			PhysicCriticalRate.ReadBinary(reader);
			PhysicCriticalResistanceRate.ReadBinary(reader);
			PhysicCriticalDamage.ReadBinary(reader);
			PhysicCriticalResistanceDamage.ReadBinary(reader);

			PhysicVampirism.ReadBinary(reader);
			PhysicAttacksReflect.ReadBinary(reader);
			CureRecovery.ReadBinary(reader);
			AllRecovery.ReadBinary(reader);

			Miss.ReadBinary(reader);
			MissRate.ReadBinary(reader);
			Hit.ReadBinary(reader);
			HitRate.ReadBinary(reader);

			AttackAccelerate.ReadBinary(reader);
			CastAccelerate.ReadBinary(reader);
			CdReduceRate.ReadBinary(reader);

			RageGainedRate.ReadBinary(reader);
			AlternateRageRecover.ReadBinary(reader);

			DamageReduceRate.ReadBinary(reader);
			DamageAddRate.ReadBinary(reader);
			PhysicDamageReduceRate.ReadBinary(reader);
			PhysicDamageAddRate.ReadBinary(reader);
			FireDamageReduceRate.ReadBinary(reader);
			FireDamageAddRate.ReadBinary(reader);
			IceDamageReduceRate.ReadBinary(reader);
			IceDamageAddRate.ReadBinary(reader);
			NatureDamageReduceRate.ReadBinary(reader);
			NatureDamageAddRate.ReadBinary(reader);
			DemonDamageReduceRate.ReadBinary(reader);
			DemonDamageAddRate.ReadBinary(reader);
			MultiTimesDamageRate.ReadBinary(reader);

			PvpDamageReduceRate.ReadBinary(reader);
			PvpDamageAddRate.ReadBinary(reader);

			MoveSpeed.ReadBinary(reader);
			AngularSpeed.ReadBinary(reader);
			AttackRageGainedRate.ReadBinary(reader);
			DamagedRageGainedRate.ReadBinary(reader);

			// The two shield rates come directly after the rage-gained rates in the stream, which
			// is not their place in the field list; WriteBinary uses the same position.
			PVEShieldDamageAddRate.ReadBinary(reader);
			PVEShieldDamageReduceRate.ReadBinary(reader);

			InitRage.ReadBinary(reader);
			RageRecover.ReadBinary(reader);
			AlternateRecoverRate.ReadBinary(reader);

			SkillDamageRate.ReadBinary(reader);

			TowerDamageAddRate.ReadBinary(reader);
			ArenaDamageAddRate.ReadBinary(reader);
			EndlessDamageAddRate.ReadBinary(reader);
			TowerDamageReduceRate.ReadBinary(reader);
			ArenaDamageReduceRate.ReadBinary(reader);
			EndlessDamageReduceRate.ReadBinary(reader);

			TowerMoneyAddRate.ReadBinary(reader);
			ArenaMoneyAddRate.ReadBinary(reader);
			EndlessMoneyAddRate.ReadBinary(reader);

			AttackProvideDefence.ReadBinary(reader);
			AttackProvideHp.ReadBinary(reader);
			DefenceProvideAttack.ReadBinary(reader);
			DefenceProvideHp.ReadBinary(reader);
			HpProvideAttack.ReadBinary(reader);
			HpProvideDefence.ReadBinary(reader);

			MissCureRate.ReadBinary(reader);

			HurtDamageAddRate.ReadBinary(reader);
			HurtDamageReduceRate.ReadBinary(reader);
			UltimateDamageRate.ReadBinary(reader);
			NormalAttackDamageRate.ReadBinary(reader);

			DropRageGainedRate.ReadBinary(reader);
			RageRetain.ReadBinary(reader);

			FightPowerDamageAddRate.ReadBinary(reader);
			FightPowerDamageReduceRate.ReadBinary(reader);

			AttackResistance.ReadBinary(reader);
			LostHpEnemyDamageAddRate.ReadBinary(reader);

			FactionBossDamageReduceRate.ReadBinary(reader);
			FactionBossDamageAddRate.ReadBinary(reader);

			WorldBossDamageAddRate.ReadBinary(reader);
			WorldBossDamageReduceRate.ReadBinary(reader);

			// The map is cleared before filling, so ids from earlier contents do not remain; a
			// count of 0 leaves it empty, and a repeated id in the stream keeps the later value.
			int count = reader.ReadInt32();
			StatusValues.Clear();
			for (int i = 0; i < count; i++)
			{
				int id = reader.ReadInt32();
				float val = reader.ReadSingle();
				StatusValues[id] = val;
			}
			
			// The two ratios come after the variable-length status map, so they can only be read
			// once the whole map has been consumed.
			HurtActualRatio = reader.ReadSingle();
			DamageFactor = reader.ReadSingle();
		}

		/// <summary>
		/// Writes the block in the same sequence ReadBinary reads it; the two methods must be
		/// changed together field for field.
		/// </summary>
		public void WriteBinary(BinaryWriter writer)
		{
			writer.Write(ID);
			writer.Write(Level);
			writer.Write(RoleLevel);
			writer.Write(FightPower);
			writer.Write(ActiveEidolonLevel);
			writer.Write(EidolonTotalCoins);
			writer.Write(CaptainGrade);
			writer.Write(Star);
			writer.Write(AvgAttack);

			Hp.WriteBinary(writer);

			PhysicAttack.WriteBinary(writer);
			PhysicDefence.WriteBinary(writer);
			IgnoreDefence.WriteBinary(writer);
			HpRecover.WriteBinary(writer);
			AlternateHpRecover.WriteBinary(writer);

			PhysicPenetrationAbs.WriteBinary(writer);
			PhysicPenetrationRate.WriteBinary(writer);
			PhysicProtectRate.WriteBinary(writer);
			MagicPenetrationRate.WriteBinary(writer);
			MagicProtectRate.WriteBinary(writer);

			HolyAttackAbs.WriteBinary(writer);
			HolyAttackAbsResistance.WriteBinary(writer);

			PhysicCritical.WriteBinary(writer);
			PhysicCriticalResistance.WriteBinary(writer);
			PhysicCriticalRate.WriteBinary(writer);
			PhysicCriticalResistanceRate.WriteBinary(writer);
			PhysicCriticalDamage.WriteBinary(writer);
			PhysicCriticalResistanceDamage.WriteBinary(writer);

			PhysicVampirism.WriteBinary(writer);
			PhysicAttacksReflect.WriteBinary(writer);
			CureRecovery.WriteBinary(writer);
			AllRecovery.WriteBinary(writer);

			Miss.WriteBinary(writer);
			MissRate.WriteBinary(writer);
			Hit.WriteBinary(writer);
			HitRate.WriteBinary(writer);

			AttackAccelerate.WriteBinary(writer);
			CastAccelerate.WriteBinary(writer);
			CdReduceRate.WriteBinary(writer);

			RageGainedRate.WriteBinary(writer);
			AlternateRageRecover.WriteBinary(writer);

			DamageReduceRate.WriteBinary(writer);
			DamageAddRate.WriteBinary(writer);
			PhysicDamageReduceRate.WriteBinary(writer);
			PhysicDamageAddRate.WriteBinary(writer);
			FireDamageReduceRate.WriteBinary(writer);
			FireDamageAddRate.WriteBinary(writer);
			IceDamageReduceRate.WriteBinary(writer);
			IceDamageAddRate.WriteBinary(writer);
			NatureDamageReduceRate.WriteBinary(writer);
			NatureDamageAddRate.WriteBinary(writer);
			DemonDamageReduceRate.WriteBinary(writer);
			DemonDamageAddRate.WriteBinary(writer);
			MultiTimesDamageRate.WriteBinary(writer);

			PvpDamageReduceRate.WriteBinary(writer);
			PvpDamageAddRate.WriteBinary(writer);

			MoveSpeed.WriteBinary(writer);
			AngularSpeed.WriteBinary(writer);
			AttackRageGainedRate.WriteBinary(writer);
			DamagedRageGainedRate.WriteBinary(writer);

			PVEShieldDamageAddRate.WriteBinary(writer);
			PVEShieldDamageReduceRate.WriteBinary(writer);

			InitRage.WriteBinary(writer);
			RageRecover.WriteBinary(writer);
			AlternateRecoverRate.WriteBinary(writer);

			SkillDamageRate.WriteBinary(writer);

			TowerDamageAddRate.WriteBinary(writer);
			ArenaDamageAddRate.WriteBinary(writer);
			EndlessDamageAddRate.WriteBinary(writer);
			TowerDamageReduceRate.WriteBinary(writer);
			ArenaDamageReduceRate.WriteBinary(writer);
			EndlessDamageReduceRate.WriteBinary(writer);

			TowerMoneyAddRate.WriteBinary(writer);
			ArenaMoneyAddRate.WriteBinary(writer);
			EndlessMoneyAddRate.WriteBinary(writer);

			AttackProvideDefence.WriteBinary(writer);
			AttackProvideHp.WriteBinary(writer);
			DefenceProvideAttack.WriteBinary(writer);
			DefenceProvideHp.WriteBinary(writer);
			HpProvideAttack.WriteBinary(writer);
			HpProvideDefence.WriteBinary(writer);

			MissCureRate.WriteBinary(writer);

			HurtDamageAddRate.WriteBinary(writer);
			HurtDamageReduceRate.WriteBinary(writer);
			UltimateDamageRate.WriteBinary(writer);
			NormalAttackDamageRate.WriteBinary(writer);

			DropRageGainedRate.WriteBinary(writer);
			RageRetain.WriteBinary(writer);

			FightPowerDamageAddRate.WriteBinary(writer);
			FightPowerDamageReduceRate.WriteBinary(writer);

			AttackResistance.WriteBinary(writer);
			LostHpEnemyDamageAddRate.WriteBinary(writer);

			FactionBossDamageReduceRate.WriteBinary(writer);
			FactionBossDamageAddRate.WriteBinary(writer);

			WorldBossDamageAddRate.WriteBinary(writer);
			WorldBossDamageReduceRate.WriteBinary(writer);

			// The count is written before the pairs so ReadBinary knows how many id/value pairs
			// follow.
			writer.Write(StatusValues.Count);

			// Pairs go out in the dictionary's enumeration order; ReadBinary stores them by key,
			// so that order does not matter on the way back in.
			foreach (var kv in StatusValues)
			{
				writer.Write(kv.Key);
				writer.Write(kv.Value);
			}
			
			writer.Write(HurtActualRatio);
			writer.Write(DamageFactor);
		}

		/// <summary>
		/// Compares every public field of the two blocks by reflection and logs the name of the
		/// first field that differs. Hp and StatusValues are skipped, so blocks differing only in
		/// those compare equal. This is an overload, not an override: calls through an object-typed
		/// reference use the inherited Equals instead.
		/// </summary>
		public bool Equals(CharacterBaseData value)
		{
			if (value == null)
				return false;
			
			// Same reference means every field matches, so the field walk is skipped.
			if (this == value)
				return true;

			// GetFields returns public fields, readonly ones included, so any public field added
			// later is compared here without further code.
			FieldInfo[] fieldInfos = GetType().GetFields();

			foreach (var info in fieldInfos)
			{
				var valueA = info.GetValue(this);
				var valueB = info.GetValue(value);

				// The type test is on this block's value, and Hp is the one field of this type, so
				// it is never compared.
				if (valueA is RangeAttributeVariable_long)
				{
					continue;
				}

				// The status map is the only field of this type and is skipped here as well.
				if (valueA is Dictionary<int, float>)
				{
					continue;
				}

				// Boxed ints, longs, floats and doubles compare by value; stat objects compare
				// through their own Equals. The first mismatch logs the field name and returns
				// false without checking the remaining fields.
				if (!valueA.Equals(valueB))
				{
					LogMan.Warning("{0}不一致", info.Name);
					return false;
				}
			}

			return true;
		}
	}
}
