/*
 * Keeps a hero's derived ("real") attribute values, one RealAttributeVariable object per
 * RealAttributeType, and decides which of them to recompute when base attributes change. A static
 * reverse table maps each base AttributeType to the real types that read it. The static
 * constructor fills that table once, and each instance registers its own variable objects in
 * realAttrDict from its constructor. ProcessBaseAttributeChange takes a set of changed base types,
 * expands it through the table into the affected real types, and asks only those variables to
 * update from the supplied DataHeroBaseData. Other members read values, override a value remotely,
 * clear or copy every variable, or snapshot every real type with the base types it used.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;





namespace CALTAVIA {
    /// <summary>
    /// All lookup methods go through realAttrDict, while the public fields give direct access to
    /// the same variable objects. A value changed through the dictionary is therefore visible
    /// through the matching field, and the reverse is also true.
    /// </summary>
    public class DataHeroRealData {
        /// <summary>
        /// Shared by every instance and written only during static construction. A base type may
        /// appear in several lists, and each list keeps its real types in the order AddTableItem
        /// was called for that base type. Keys are compared with the shared
        /// AttributeTypeEqualityComparer instance instead of the default comparer.
        /// </summary>
        private static Dictionary<AttributeType, LinkedList<RealAttributeType>> ReverseQueryTable =
            new Dictionary<AttributeType, LinkedList<RealAttributeType>>(Singleton<AttributeTypeEqualityComparer>.Instance);

        /// <summary>
        /// The static field initializer for ReverseQueryTable runs before this body, which is why
        /// AddTableItem can rely on the dictionary existing. Each call records that one base type
        /// feeds one real type. A base type with no call here never triggers any recomputation in
        /// ProcessBaseAttributeChange.
        /// </summary>
        static DataHeroRealData() {
            // Physical attack is recomputed when any of these eight base types changes. For
            // example, PHYSIC_ATTACK_ABS ends up with the list REAL_PHYSIC_ATTACK,
            // REAL_PHYSIC_DEFENCE, REAL_HP once this group and the defence and HP groups below
            // have run.
            AddTableItem(AttributeType.PHYSIC_ATTACK_ABS, RealAttributeType.REAL_PHYSIC_ATTACK);
            AddTableItem(AttributeType.PHYSIC_ATTACK_RATE, RealAttributeType.REAL_PHYSIC_ATTACK);
            AddTableItem(AttributeType.PHYSIC_DEFENCE_ABS, RealAttributeType.REAL_PHYSIC_ATTACK);
            AddTableItem(AttributeType.PHYSIC_DEFENCE_RATE, RealAttributeType.REAL_PHYSIC_ATTACK);
            // DEFENCE_PROVIDE_ATTACK is also mapped to REAL_DEFENCE_PROVIDE_ATTACK further down,
            // so its list holds two real types in that order.
            AddTableItem(AttributeType.DEFENCE_PROVIDE_ATTACK, RealAttributeType.REAL_PHYSIC_ATTACK);
            // Because HP and its rate are in this group, a change to HP alone still recomputes
            // physical attack, not only REAL_HP.
            AddTableItem(AttributeType.HP, RealAttributeType.REAL_PHYSIC_ATTACK);
            AddTableItem(AttributeType.HP_RATE, RealAttributeType.REAL_PHYSIC_ATTACK);
            AddTableItem(AttributeType.HP_PROVIDE_ATTACK, RealAttributeType.REAL_PHYSIC_ATTACK);

            // Magic attack depends only on its own two base types and has no links to defence or
            // HP.
            AddTableItem(AttributeType.MAGIC_ATTACK_ABS, RealAttributeType.REAL_MAGIC_ATTACK);
            AddTableItem(AttributeType.MAGIC_ATTACK_RATE, RealAttributeType.REAL_MAGIC_ATTACK);

            // Physical defence repeats the same cross-links: the attack and HP base types are
            // listed again. A change to HP alone therefore marks attack, defence and HP for
            // recomputation.
            AddTableItem(AttributeType.PHYSIC_DEFENCE_ABS, RealAttributeType.REAL_PHYSIC_DEFENCE);
            AddTableItem(AttributeType.PHYSIC_DEFENCE_RATE, RealAttributeType.REAL_PHYSIC_DEFENCE);
            AddTableItem(AttributeType.PHYSIC_ATTACK_ABS, RealAttributeType.REAL_PHYSIC_DEFENCE);
            AddTableItem(AttributeType.PHYSIC_ATTACK_RATE, RealAttributeType.REAL_PHYSIC_DEFENCE);
            // ATTACK_PROVIDE_DEFENCE gets REAL_PHYSIC_DEFENCE first here and
            // REAL_ATTACK_PROVIDE_DEFENCE later, giving a two-entry list.
            AddTableItem(AttributeType.ATTACK_PROVIDE_DEFENCE, RealAttributeType.REAL_PHYSIC_DEFENCE);
            AddTableItem(AttributeType.HP, RealAttributeType.REAL_PHYSIC_DEFENCE);
            AddTableItem(AttributeType.HP_RATE, RealAttributeType.REAL_PHYSIC_DEFENCE);
            AddTableItem(AttributeType.HP_PROVIDE_DEFENCE, RealAttributeType.REAL_PHYSIC_DEFENCE);

            // Magic defence, like magic attack, depends only on its own absolute and rate base
            // types.
            AddTableItem(AttributeType.MAGIC_DEFENCE_ABS, RealAttributeType.REAL_MAGIC_DEFENCE);
            AddTableItem(AttributeType.MAGIC_DEFENCE_RATE, RealAttributeType.REAL_MAGIC_DEFENCE);

            AddTableItem(AttributeType.IGNORE_DEFENCE_RATE, RealAttributeType.REAL_IGNORE_DEFENCE);

            // REAL_HP gathers HP, HP_RATE, the physical attack and defence values and rates, and
            // the two converters into HP. The list for HP thus ends with REAL_HP after
            // REAL_PHYSIC_ATTACK and REAL_PHYSIC_DEFENCE.
            AddTableItem(AttributeType.HP, RealAttributeType.REAL_HP);
            AddTableItem(AttributeType.HP_RATE, RealAttributeType.REAL_HP);
            // PHYSIC_ATTACK_ABS and PHYSIC_ATTACK_RATE reach REAL_HP here as their third target.
            AddTableItem(AttributeType.PHYSIC_ATTACK_ABS, RealAttributeType.REAL_HP);
            AddTableItem(AttributeType.PHYSIC_ATTACK_RATE, RealAttributeType.REAL_HP);
            AddTableItem(AttributeType.ATTACK_PROVIDE_HP, RealAttributeType.REAL_HP);
            AddTableItem(AttributeType.PHYSIC_DEFENCE_ABS, RealAttributeType.REAL_HP);
            AddTableItem(AttributeType.PHYSIC_DEFENCE_RATE, RealAttributeType.REAL_HP);
            AddTableItem(AttributeType.DEFENCE_PROVIDE_HP, RealAttributeType.REAL_HP);

            // From here on, most base types map one-to-one onto the real type of the matching
            // name, so changing one of them recomputes only that single real value.
            AddTableItem(AttributeType.HP_RECOVER, RealAttributeType.REAL_HP_RECOVER);

            AddTableItem(AttributeType.ALTERNATE_HP_RECOVER, RealAttributeType.REAL_ALTERNATE_HP_RECOVER);

            // The absolute and rate variants of penetration and protection each map to their own
            // real type, not to one combined value.
            AddTableItem(AttributeType.PHYSIC_PENETRATION_ABS, RealAttributeType.REAL_PHYSIC_PENETRATION_ABS);

            AddTableItem(AttributeType.PHYSIC_PENETRATION_RATE, RealAttributeType.REAL_PHYSIC_PENETRATION_RATE);

            AddTableItem(AttributeType.PHYSIC_PROTECT_RATE, RealAttributeType.REAL_PHYSIC_PROTECT_RATE);

            AddTableItem(AttributeType.MAGIC_PENETRATION_ABS, RealAttributeType.REAL_MAGIC_PENETRATION_ABS);

            AddTableItem(AttributeType.MAGIC_PENETRATION_RATE, RealAttributeType.REAL_MAGIC_PENETRATION_RATE);

            AddTableItem(AttributeType.MAGIC_PROTECT_RATE, RealAttributeType.REAL_MAGIC_PROTECT_RATE);

            AddTableItem(AttributeType.HOLY_ATTACK_ABS, RealAttributeType.REAL_HOLY_ATTACK_ABS);

            AddTableItem(AttributeType.HOLY_ATTACK_ABS_RESISTANCE, RealAttributeType.REAL_HOLY_ATTACK_ABS_RESISTANCE);

            AddTableItem(AttributeType.PHYSIC_CRITICAL, RealAttributeType.REAL_PHYSIC_CRITICAL);

            AddTableItem(AttributeType.PHYSIC_CRITICAL_RESISTANCE, RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE);

            AddTableItem(AttributeType.PHYSIC_CRITICAL_RATE, RealAttributeType.REAL_PHYSIC_CRITICAL_RATE);

            AddTableItem(AttributeType.PHYSIC_CRITICAL_RESISTANCE_RATE, RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_RATE);

            AddTableItem(AttributeType.PHYSIC_CRITICAL_DAMAGE, RealAttributeType.REAL_PHYSIC_CRITICAL_DAMAGE);

            AddTableItem(AttributeType.PHYSIC_CRITICAL_RESISTANCE_DAMAGE, RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_DAMAGE);

            AddTableItem(AttributeType.PHYSIC_VAMPIRISM, RealAttributeType.REAL_PHYSIC_VAMPIRISM);

            AddTableItem(AttributeType.PHYSIC_ATTACKS_REFLECT, RealAttributeType.REAL_PHYSIC_ATTACKS_REFLECT);

            AddTableItem(AttributeType.CURE_RECOVERY, RealAttributeType.REAL_CURE_RECOVERY);

            AddTableItem(AttributeType.ALL_RECOVERY, RealAttributeType.REAL_ALL_RECOVERY);

            AddTableItem(AttributeType.MISS, RealAttributeType.REAL_MISS);

            AddTableItem(AttributeType.MISS_RATE, RealAttributeType.REAL_MISS_RATE);

            AddTableItem(AttributeType.HIT, RealAttributeType.REAL_HIT);

            AddTableItem(AttributeType.HIT_RATE, RealAttributeType.REAL_HIT_RATE);

            AddTableItem(AttributeType.ATTACK_ACCELERATE, RealAttributeType.REAL_ATTACK_ACCELERATE);

            AddTableItem(AttributeType.CAST_ACCELERATE, RealAttributeType.REAL_CAST_ACCELERATE);

            AddTableItem(AttributeType.CD_REDUCE_RATE, RealAttributeType.REAL_CD_REDUCE_RATE);

            AddTableItem(AttributeType.RAGE_GAINED_RATE, RealAttributeType.REAL_RAGE_GAINED_RATE);

            AddTableItem(AttributeType.ALTERNATE_RAGE_RECOVER, RealAttributeType.REAL_ALTERNATE_RAGE_RECOVER);

            // The damage add and reduce rates, including each element's, get their own real types.
            // A change to FIRE_DAMAGE_ADD_RATE recomputes only REAL_FIRE_DAMAGE_ADD_RATE.
            AddTableItem(AttributeType.DAMAGE_ADD_RATE, RealAttributeType.REAL_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.DAMAGE_REDUCE_RATE, RealAttributeType.REAL_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.PHYSIC_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_PHYSIC_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.PHYSIC_DAMAGE_ADD_RATE, RealAttributeType.REAL_PHYSIC_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.FIRE_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_FIRE_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.FIRE_DAMAGE_ADD_RATE, RealAttributeType.REAL_FIRE_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.ICE_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_ICE_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.ICE_DAMAGE_ADD_RATE, RealAttributeType.REAL_ICE_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.ELECTRICITY_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_ELECTRICITY_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.ELECTRICITY_DAMAGE_ADD_RATE, RealAttributeType.REAL_ELECTRICITY_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.POISON_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_POISON_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.POISON_DAMAGE_ADD_RATE, RealAttributeType.REAL_POISON_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.NATURE_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_NATURE_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.NATURE_DAMAGE_ADD_RATE, RealAttributeType.REAL_NATURE_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.DEMON_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_DEMON_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.DEMON_DAMAGE_ADD_RATE, RealAttributeType.REAL_DEMON_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.ALL_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_ALL_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.ALL_DAMAGE_ADD_RATE, RealAttributeType.REAL_ALL_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.MULTI_TIMES_DAMAGE_RATE, RealAttributeType.REAL_MULTI_TIMES_DAMAGE_RATE);

            AddTableItem(AttributeType.ATTACK_RAGE_GAINED_RATE, RealAttributeType.REAL_ATTACK_RAGE_GAINED_RATE);

            AddTableItem(AttributeType.DAMAGED_RAGE_GAINED_RATE, RealAttributeType.REAL_DAMAGED_RAGE_GAINED_RATE);

            // Both move speed base types feed the single REAL_MOVE_SPEED, so a change to either
            // one recomputes it.
            AddTableItem(AttributeType.MOVE_SPEED_TOWN_ABS, RealAttributeType.REAL_MOVE_SPEED);
            AddTableItem(AttributeType.MOVE_SPEED_FIGHT_ABS, RealAttributeType.REAL_MOVE_SPEED);

            AddTableItem(AttributeType.INIT_RAGE, RealAttributeType.REAL_INIT_RAGE);

            AddTableItem(AttributeType.RAGE_RECOVER, RealAttributeType.REAL_RAGE_RECOVER);

            AddTableItem(AttributeType.ALTERNATE_RECOVER_RATE, RealAttributeType.REAL_ALTERNATE_RECOVER_RATE);

            AddTableItem(AttributeType.SKILL_DAMAGE_RATE, RealAttributeType.REAL_SKILL_DAMAGE_RATE);

            // The three money-add rates are one-to-one mappings as well.
            AddTableItem(AttributeType.TOWER_MONEY_ADD_RATE, RealAttributeType.REAL_TOWER_MONEY_ADD_RATE);

            AddTableItem(AttributeType.ARENA_MONEY_ADD_RATE, RealAttributeType.REAL_ARENA_MONEY_ADD_RATE);

            AddTableItem(AttributeType.ENDLESS_MONEY_ADD_RATE, RealAttributeType.REAL_ENDLESS_MONEY_ADD_RATE);

            // The converter base types also get real types of their own, in addition to the
            // attack, defence or HP groups above. For example, the list for ATTACK_PROVIDE_DEFENCE
            // is REAL_PHYSIC_DEFENCE followed by REAL_ATTACK_PROVIDE_DEFENCE.
            AddTableItem(AttributeType.ATTACK_PROVIDE_DEFENCE, RealAttributeType.REAL_ATTACK_PROVIDE_DEFENCE);

            AddTableItem(AttributeType.ATTACK_PROVIDE_HP, RealAttributeType.REAL_ATTACK_PROVIDE_HP);

            AddTableItem(AttributeType.DEFENCE_PROVIDE_ATTACK, RealAttributeType.REAL_DEFENCE_PROVIDE_ATTACK);

            AddTableItem(AttributeType.DEFENCE_PROVIDE_HP, RealAttributeType.REAL_DEFENCE_PROVIDE_HP);

            AddTableItem(AttributeType.HP_PROVIDE_ATTACK, RealAttributeType.REAL_HP_PROVIDE_ATTACK);

            AddTableItem(AttributeType.HP_PROVIDE_DEFENCE, RealAttributeType.REAL_HP_PROVIDE_DEFENCE);

            AddTableItem(AttributeType.SKILL_POWER, RealAttributeType.REAL_SKILL_POWER);

            AddTableItem(AttributeType.MISS_CURE_RATE, RealAttributeType.REAL_MISS_CURE_RATE);

            AddTableItem(AttributeType.HURT_DAMAGE_ADD_RATE, RealAttributeType.REAL_HURT_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.HURT_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_HURT_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.CURE_RAGE, RealAttributeType.REAL_CURE_RAGE);

            AddTableItem(AttributeType.ULTIMATE_DAMAGE_RATE, RealAttributeType.REAL_ULTIMATE_DAMAGE_RATE);

            AddTableItem(AttributeType.NORMAL_ATTACK_DAMAGE_RATE, RealAttributeType.REAL_NORMAL_ATTACK_DAMAGE_RATE);

            AddTableItem(AttributeType.DROP_RAGE_GAINED_RATE, RealAttributeType.REAL_DROP_RAGE_GAINED_RATE);

            AddTableItem(AttributeType.RAGE_RETAIN, RealAttributeType.REAL_RAGE_RETAIN);

            AddTableItem(AttributeType.ATTACK_RESISTANCE, RealAttributeType.REAL_ATTACK_RESISTANCE);

            AddTableItem(AttributeType.LOST_HP_ENEMY_DAMAGE_ADD_RATE, RealAttributeType.REAL_LOST_HP_ENEMY_DAMAGE_ADD_RATE);

            // The damage rates for PVP, tower, arena, endless and the boss types each pair with
            // exactly one real type.
            AddTableItem(AttributeType.PVP_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_PVP_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.PVP_DAMAGE_ADD_RATE, RealAttributeType.REAL_PVP_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.TOWER_DAMAGE_ADD_RATE, RealAttributeType.REAL_TOWER_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.ARENA_DAMAGE_ADD_RATE, RealAttributeType.REAL_ARENA_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.ENDLESS_DAMAGE_ADD_RATE, RealAttributeType.REAL_ENDLESS_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.TOWER_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_TOWER_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.ARENA_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_ARENA_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.ENDLESS_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_ENDLESS_DAMAGE_REDUCE_RATE);

            AddTableItem(AttributeType.FACTIONBOSS_DAMAGE_Add_RATE, RealAttributeType.REAL_FACTIONBOSS_DAMAGE_ADD_RATE);

            AddTableItem(AttributeType.FACTIONBOSS_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_FACTIONBOSS_DAMAGE_REDUCE_RATE);

            //shijie boss
            AddTableItem(AttributeType.WORLD_BOSS_DAMAGE_ADD_RATE, RealAttributeType.REAL_WORLD_BOSS_DAMAGE_ADD_RATE);

            // Any real type added to this table must also be registered in CacheRealAttributes.
            // ProcessBaseAttributeChange indexes realAttrDict directly for every type it collects
            // from here.
            AddTableItem(AttributeType.WORLD_BOSS_DAMAGE_REDUCE_RATE, RealAttributeType.REAL_WORLD_BOSS_DAMAGE_REDUCE_RATE);
        }

        /// <summary>
        /// Each instance owns its own set of variable objects. The fields are readonly, so the
        /// references stay fixed, but the objects' state changes through UpdateValue,
        /// SetRemoteHeroValue, Clear and Copy. None is registered under REAL_NONE, which no base
        /// type maps to, so ProcessBaseAttributeChange never updates it.
        /// </summary>
        public readonly RealAttributeVariable None = new NoneAttributeVariable();
        public readonly RealAttributeVariable PhysicAttack = new PhysicAttackAttributeVariable();
        public readonly RealAttributeVariable MagicAttack = new MagicAttackAttributeVariable();
        public readonly RealAttributeVariable PhysicDefence = new PhysicDefenceAttributeVariable();
        public readonly RealAttributeVariable MagicDefence = new MagicDefenceAttributeVariable();
        public readonly RealAttributeVariable IgnoreDefence = new IgnoreDefenceAttributeVariable();
        public readonly RealAttributeVariable Hp = new HpAttributeVariable();
        public readonly RealAttributeVariable HpRecover = new HpRecoverAttributeVariable();
        public readonly RealAttributeVariable AlternateHpRecover = new AlternateHpRecoverAttributeVariable();
        public readonly RealAttributeVariable PhysicPenetrationAbs = new PhysicPenetrationAbsAttributeVariable();
        public readonly RealAttributeVariable PhysicPenetrationRate = new PhysicPenetrationRateAttributeVariable();
        public readonly RealAttributeVariable PhysicProtectRate = new PhysicProtectRateAttributeVariable();
        public readonly RealAttributeVariable MagicPenetrationAbs = new MagicPenetrationAbsAttributeVariable();
        public readonly RealAttributeVariable MagicPenetrationRate = new MagicPenetrationRateAttributeVariable();
        public readonly RealAttributeVariable MagicProtectRate = new MagicProtectRateAttributeVariable();
        public readonly RealAttributeVariable HolyAttackAbs = new HolyAttackAbsAttributeVariable();
        public readonly RealAttributeVariable HolyAttackAbsResistance = new HolyAttackAbsResistanceAttributeVariable();
        public readonly RealAttributeVariable PhysicCritical = new PhysicCriticalAttributeVariable();
        public readonly RealAttributeVariable PhysicCriticalResistance = new PhysicCriticalResistanceAttributeVariable();
        public readonly RealAttributeVariable PhysicCriticalRate = new PhysicCriticalRateAttributeVariable();
        public readonly RealAttributeVariable PhysicCriticalResistanceRate = new PhysicCriticalResistanceRateAttributeVariable();
        public readonly RealAttributeVariable PhysicCriticalDamage = new PhysicCriticalDamageAttributeVariable();
        public readonly RealAttributeVariable PhysicCriticalResistanceDamage = new PhysicCriticalResistanceDamageAttributeVariable();
        public readonly RealAttributeVariable PhysicVampirism = new PhysicVampirismAttributeVariable();
        public readonly RealAttributeVariable PhysicAttacksReflect = new PhysicAttacksReflectAttributeVariable();
        public readonly RealAttributeVariable CureRecovery = new CureRecoveryAttributeVariable();
        public readonly RealAttributeVariable AllRecovery = new AllRecoveryAttributeVariable();
        public readonly RealAttributeVariable Miss = new MissAttributeVariable();
        public readonly RealAttributeVariable MissRate = new MissRateAttributeVariable();
        public readonly RealAttributeVariable Hit = new HitAttributeVariable();
        public readonly RealAttributeVariable HitRate = new HitRateAttributeVariable();
        public readonly RealAttributeVariable AttackAccelerate = new AttackAccelerateAttributeVariable();
        public readonly RealAttributeVariable CastAccelerate = new CastAccelerateAttributeVariable();
        public readonly RealAttributeVariable CdReduceRate = new CdReduceRateAttributeVariable();
        public readonly RealAttributeVariable RageGainedRate = new RageGainedRateAttributeVariable();
        public readonly RealAttributeVariable AlternateRageRecover = new AlternateRageRecoverAttributeVariable();
        public readonly RealAttributeVariable DamageAddRate = new DamageAddRateAttributeVariable();
        public readonly RealAttributeVariable DamageReduceRate = new DamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable PhysicDamageReduceRate = new PhysicDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable PhysicDamageAddRate = new PhysicDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable FireDamageReduceRate = new FireDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable FireDamageAddRate = new FireDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable IceDamageReduceRate = new IceDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable IceDamageAddRate = new IceDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable ElectricityDamageReduceRate = new ElectricityDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable ElectricityDamageAddRate = new ElectricityDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable PoisonDamageReduceRate = new PoisonDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable PoisonDamageAddRate = new PoisonDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable NatureDamageReduceRate = new NatureDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable NatureDamageAddRate = new NatureDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable DemonDamageReduceRate = new DemonDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable DemonDamageAddRate = new DemonDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable AllDamageReduceRate = new AllDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable AllDamageAddRate = new AllDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable MultiTimesDamageRate = new MultiTimesDamageRateAttributeVariable();
        public readonly RealAttributeVariable AttackRageGainedRate = new AttackRageGainedRateAttributeVariable();
        public readonly RealAttributeVariable DamagedRageGainedRate = new DamagedRageGainedRateAttributeVariable();
        /// <summary>
        /// MoveSpeed is fed by the town and fight move speed base types and by nothing else.
        /// </summary>
        public readonly RealAttributeVariable MoveSpeed = new MoveSpeedAttributeVariable();
        public readonly RealAttributeVariable InitRage = new InitRageAttributeVariable();
        public readonly RealAttributeVariable RageRecover = new RageRecoverAttributeVariable();
        public readonly RealAttributeVariable AlternateRecoverRate = new AlternateRecoverRateAttributeVariable();
        public readonly RealAttributeVariable SkillDamageRate = new SkillDamageRateAttributeVariable();
        public readonly RealAttributeVariable TowerMoneyAddRate = new TowerMoneyAddRateAttributeVariable();
        public readonly RealAttributeVariable ArenaMoneyAddRate = new ArenaMoneyAddRateAttributeVariable();
        public readonly RealAttributeVariable EndlessMoneyAddRate = new EndlessMoneyAddRateAttributeVariable();
        public readonly RealAttributeVariable AttackProvideDefence = new AttackProvideDefenceAttributeVariable();
        public readonly RealAttributeVariable AttackProvideHp = new AttackProvideHpAttributeVariable();
        public readonly RealAttributeVariable DefenceProvideAttack = new DefenceProvideAttackAttributeVariable();
        public readonly RealAttributeVariable DefenceProvideHp = new DefenceProvideHpAttributeVariable();
        public readonly RealAttributeVariable HpProvideAttack = new HpProvideAttackAttributeVariable();
        public readonly RealAttributeVariable HpProvideDefence = new HpProvideDefenceAttributeVariable();
        public readonly RealAttributeVariable SkillPower = new SkillPowerAttributeVariable();
        public readonly RealAttributeVariable MissCureRate = new MissCureRateAttributeVariable();
        public readonly RealAttributeVariable HurtDamageAddRate = new HurtDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable HurtDamageReduceRate = new HurtDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable CureRage = new CureRageAttributeVariable();
        public readonly RealAttributeVariable UltimateDamageRate = new UltimateDamageRateAttributeVariable();
        public readonly RealAttributeVariable NormalAttackDamageRate = new NormalAttackDamageRateAttributeVariable();
        public readonly RealAttributeVariable DropRageGainedRate = new DropRageGainedRateAttributeVariable();
        public readonly RealAttributeVariable RageRetain = new RageRetainAttributeVariable();
        public readonly RealAttributeVariable AttackResistance = new AttackResistanceAttributeVariable();
        public readonly RealAttributeVariable LostHpEnemyDamageAddRate = new LostHpEnemyDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable PvpDamageReduceRate = new PvpDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable PvpDamageAddRate = new PvpDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable TowerDamageAddRate = new TowerDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable ArenaDamageAddRate = new ArenaDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable EndlessDamageAddRate = new EndlessDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable TowerDamageReduceRate = new TowerDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable ArenaDamageReduceRate = new ArenaDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable EndlessDamageReduceRate = new EndlessDamageReduceRateAttributeVariable();
        /// <summary>
        /// The boss fields are registered at the end of CacheRealAttributes, in a different order
        /// from these declarations. Dictionary lookups do not depend on that order.
        /// </summary>
        public readonly RealAttributeVariable WorldBossDamageAddRate = new WorldBossDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable WorldBossDamageReduceRate = new WorldBossDamageReduceRateAttributeVariable();
        public readonly RealAttributeVariable FactionBossDamageAddRate = new FactionBossDamageAddRateAttributeVariable();
        public readonly RealAttributeVariable FactionBossDamageReduceRate = new FactionBossDamageReduceRateAttributeVariable();

        /// <summary>
        /// Filled by CacheRealAttributes during construction and read by every lookup method, it
        /// holds the same objects as the public fields. It is protected, so a derived class can
        /// reach it, and it compares keys with the shared RealAttributeTypeEqualityComparer
        /// instance.
        /// </summary>
        protected readonly Dictionary<RealAttributeType, RealAttributeVariable> realAttrDict =
            new Dictionary<RealAttributeType, RealAttributeVariable>(Singleton<RealAttributeTypeEqualityComparer>.Instance);

        /// <summary>
        /// Instance field initializers have already created every variable object before this body
        /// runs, so CacheRealAttributes registers non-null references.
        /// </summary>
        public DataHeroRealData() {
            CacheRealAttributes();
        }

        /// <summary>
        /// Creates the list for a base type on its first use and appends afterwards, so each list
        /// keeps call order. A repeated pair would be stored twice; ProcessBaseAttributeChange
        /// absorbs that because it collects into a HashSet.
        /// </summary>
        private static void AddTableItem(AttributeType baseType, RealAttributeType realType) {
            LinkedList<RealAttributeType> listT = null;

            if (!ReverseQueryTable.TryGetValue(baseType, out listT)) {
                listT = new LinkedList<RealAttributeType>();
                ReverseQueryTable[baseType] = listT;
            }

            listT.AddLast(realType);
        }

        /// <summary>
        /// Returns the registered variable's AttributeVariable member rather than its computed
        /// Value. An unregistered type yields null, so callers must check before use.
        /// </summary>
        public Unique.AttributeVariable GetAttributeValue(RealAttributeType t, bool warnIfNotExists = false) {
            RealAttributeVariable variable = null;

            if (realAttrDict.TryGetValue(t, out variable)) return variable.AttributeVariable;

            return null;
        }

        /// <summary>
        /// Forwards the value to the variable's own SetRemoteHeroValue and ignores an unregistered
        /// type without error. No reverse-table lookup happens here, so dependent real types are
        /// not touched by this call.
        /// </summary>
        public void SetRemoteHeroValue(RealAttributeType t, double value) {
            RealAttributeVariable variable = null;

            if (!realAttrDict.TryGetValue(t, out variable)) return;

            variable.SetRemoteHeroValue(value);
        }

        /// <summary>
        /// realChangeList is a buffer owned by the caller. After the call it holds exactly the real
        /// types that were updated, so the caller can read it to learn what changed. Example:
        /// baseChangeList {HP, MAGIC_ATTACK_RATE} yields REAL_PHYSIC_ATTACK, REAL_PHYSIC_DEFENCE
        /// and REAL_HP from HP, plus REAL_MAGIC_ATTACK. That is four entries, and each of the four
        /// variables updates once. An empty baseChangeList leaves realChangeList empty and updates
        /// nothing.
        /// </summary>
        public void ProcessBaseAttributeChange(HashSet<RealAttributeType> realChangeList, HashSet<AttributeType> baseChangeList, DataHeroBaseData baseData) {
            // Clearing first keeps results from a previous call out of this one.
            realChangeList.Clear();

            LinkedList<RealAttributeType> listT = null;

            LinkedListNode<RealAttributeType> iterNode = null;

            var realT = RealAttributeType.REAL_NONE;

            // Base types absent from the reverse table are skipped. The HashSet drops real types
            // already collected, so a real type reached from several changed base types appears
            // once.
            foreach (var t in baseChangeList) {
                if (!ReverseQueryTable.TryGetValue(t, out listT)) continue;

                // Walks the linked list node by node, from First until Next returns null.
                iterNode = listT.First;

                while (iterNode != null) {
                    realT = iterNode.Value;

                    realChangeList.Add(realT);

                    iterNode = iterNode.Next;
                }
            }

            RealAttributeVariable realVariable = null;

            // Updates start only after collection is complete and run in HashSet enumeration
            // order, which is not tied to table order. Each type here came from the reverse table,
            // so the indexer throws KeyNotFoundException if such a type was never registered in
            // CacheRealAttributes.
            foreach (var realT2 in realChangeList) {
                realVariable = realAttrDict[realT2];

                // The same baseData goes to every updated variable, so it should already reflect
                // the base changes listed in baseChangeList.
                realVariable.UpdateValue(baseData, false);
            }
        }

        /// <summary>
        /// Calls Clear on every registered variable, None included. The dictionary and the public
        /// fields keep the same objects; each variable's own Clear decides what is reset.
        /// </summary>
        public void Clear() {
            foreach (var p in realAttrDict) p.Value.Clear();
        }

        /// <summary>
        /// Returns whatever base types the variable reports for itself, independent of
        /// ReverseQueryTable. Null means the type has no registered variable.
        /// </summary>
        public AttributeType[] VomitBaseTypesUsedForRealType(RealAttributeType type) {
            RealAttributeVariable variable = null;

            if (!realAttrDict.TryGetValue(type, out variable)) return null;

            return variable.VomitBaseTypes();
        }

        /// <summary>
        /// Builds one entry per RealAttributeType enum value, REAL_NONE included, so the list has
        /// one entry for each value Enum.GetValues returns. A type with no registered variable
        /// still gets an entry, with Value 0 from GetValue and BaseTypes null.
        /// </summary>
        public List<FightPowerSnapshot.RealAttribute> SnapshotReal() {
            AttributeType[] baseTypes = null;

            var list = new List<FightPowerSnapshot.RealAttribute>();
            // Enum.GetValues returns an array typed as RealAttributeType[], so the as-cast
            // succeeds. A fresh array and list are allocated on every call.
            var values = Enum.GetValues(typeof (RealAttributeType)) as RealAttributeType[];

            foreach (var t in values) {
                baseTypes = VomitBaseTypesUsedForRealType(t);

                // Value and BaseTypes come from two separate dictionary lookups for the same type.
                list.Add(new FightPowerSnapshot.RealAttribute {Type = t, Value = GetValue(t), BaseTypes = baseTypes});
            }

            return list;
        }

        /// <summary>
        /// Copies from origin into this instance's existing variable objects, one at a time, so
        /// this instance's public fields keep their references. A null origin is a no-op.
        /// </summary>
        public void Copy(DataHeroRealData origin) {
            if (origin == null) return;

            var originAttrDict = origin.realAttrDict;
            var selfAttrDict = realAttrDict;

            RealAttributeVariable originVariable = null;
            RealAttributeVariable selfVariable = null;

            // Walking the enum rather than either dictionary means the copy covers exactly the
            // types that both instances registered.
            var values = Enum.GetValues(typeof (RealAttributeType)) as RealAttributeType[];

            foreach (var iterType in values) {
                // Both lookups must succeed. Because of short-circuiting, selfVariable is looked
                // up only when origin has the type; a type missing on either side is skipped.
                if (!originAttrDict.TryGetValue(iterType, out originVariable) || !selfAttrDict.TryGetValue(iterType, out selfVariable)) continue;

                // Delegates to RealAttributeVariable.Copy, so each variable class decides how much
                // of its state is carried over.
                selfVariable.Copy(originVariable);
            }
        }

        /// <summary>
        /// Returns the variable's current Value, or 0 for an unregistered type, so a missing
        /// registration reads as zero instead of failing.
        /// </summary>
        public double GetValue(RealAttributeType type) {
            RealAttributeVariable v = null;

            if (realAttrDict.TryGetValue(type, out v)) return v.Value;

            return 0;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each type can be
        /// registered only once and this method must run once per instance. Being private, it is
        /// called only from the constructor. Registration order differs from field order, which
        /// does not affect lookups.
        /// </summary>
        private void CacheRealAttributes() {
            // REAL_NONE is registered even though no base type maps to it, so GetValue,
            // SnapshotReal, Clear and Copy treat it like any other type.
            realAttrDict.Add(RealAttributeType.REAL_NONE, None);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_ATTACK, PhysicAttack);
            realAttrDict.Add(RealAttributeType.REAL_MAGIC_ATTACK, MagicAttack);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_DEFENCE, PhysicDefence);
            realAttrDict.Add(RealAttributeType.REAL_MAGIC_DEFENCE, MagicDefence);
            realAttrDict.Add(RealAttributeType.REAL_IGNORE_DEFENCE, IgnoreDefence);
            realAttrDict.Add(RealAttributeType.REAL_HP, Hp);
            realAttrDict.Add(RealAttributeType.REAL_HP_RECOVER, HpRecover);
            realAttrDict.Add(RealAttributeType.REAL_ALTERNATE_HP_RECOVER, AlternateHpRecover);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_PENETRATION_ABS, PhysicPenetrationAbs);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_PENETRATION_RATE, PhysicPenetrationRate);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_PROTECT_RATE, PhysicProtectRate);
            realAttrDict.Add(RealAttributeType.REAL_MAGIC_PENETRATION_ABS, MagicPenetrationAbs);
            realAttrDict.Add(RealAttributeType.REAL_MAGIC_PENETRATION_RATE, MagicPenetrationRate);
            realAttrDict.Add(RealAttributeType.REAL_MAGIC_PROTECT_RATE, MagicProtectRate);
            realAttrDict.Add(RealAttributeType.REAL_HOLY_ATTACK_ABS, HolyAttackAbs);
            realAttrDict.Add(RealAttributeType.REAL_HOLY_ATTACK_ABS_RESISTANCE, HolyAttackAbsResistance);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_CRITICAL, PhysicCritical);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE, PhysicCriticalResistance);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_CRITICAL_RATE, PhysicCriticalRate);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_RATE, PhysicCriticalResistanceRate);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_CRITICAL_DAMAGE, PhysicCriticalDamage);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_DAMAGE, PhysicCriticalResistanceDamage);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_VAMPIRISM, PhysicVampirism);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_ATTACKS_REFLECT, PhysicAttacksReflect);
            realAttrDict.Add(RealAttributeType.REAL_CURE_RECOVERY, CureRecovery);
            realAttrDict.Add(RealAttributeType.REAL_ALL_RECOVERY, AllRecovery);
            realAttrDict.Add(RealAttributeType.REAL_MISS, Miss);
            realAttrDict.Add(RealAttributeType.REAL_MISS_RATE, MissRate);
            realAttrDict.Add(RealAttributeType.REAL_HIT, Hit);
            realAttrDict.Add(RealAttributeType.REAL_HIT_RATE, HitRate);
            realAttrDict.Add(RealAttributeType.REAL_ATTACK_ACCELERATE, AttackAccelerate);
            realAttrDict.Add(RealAttributeType.REAL_CAST_ACCELERATE, CastAccelerate);
            realAttrDict.Add(RealAttributeType.REAL_CD_REDUCE_RATE, CdReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_RAGE_GAINED_RATE, RageGainedRate);
            realAttrDict.Add(RealAttributeType.REAL_ALTERNATE_RAGE_RECOVER, AlternateRageRecover);
            realAttrDict.Add(RealAttributeType.REAL_DAMAGE_REDUCE_RATE, DamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_DAMAGE_ADD_RATE, DamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_DAMAGE_REDUCE_RATE, PhysicDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_PHYSIC_DAMAGE_ADD_RATE, PhysicDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_FIRE_DAMAGE_REDUCE_RATE, FireDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_FIRE_DAMAGE_ADD_RATE, FireDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ICE_DAMAGE_REDUCE_RATE, IceDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_ICE_DAMAGE_ADD_RATE, IceDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ELECTRICITY_DAMAGE_REDUCE_RATE, ElectricityDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_ELECTRICITY_DAMAGE_ADD_RATE, ElectricityDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_POISON_DAMAGE_REDUCE_RATE, PoisonDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_POISON_DAMAGE_ADD_RATE, PoisonDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_NATURE_DAMAGE_REDUCE_RATE, NatureDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_NATURE_DAMAGE_ADD_RATE, NatureDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_DEMON_DAMAGE_REDUCE_RATE, DemonDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_DEMON_DAMAGE_ADD_RATE, DemonDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ALL_DAMAGE_REDUCE_RATE, AllDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_ALL_DAMAGE_ADD_RATE, AllDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_MULTI_TIMES_DAMAGE_RATE, MultiTimesDamageRate);
            // The PVP pair is registered among the elemental rates; its position here has no
            // effect on lookups.
            realAttrDict.Add(RealAttributeType.REAL_PVP_DAMAGE_REDUCE_RATE, PvpDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_PVP_DAMAGE_ADD_RATE, PvpDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ATTACK_RAGE_GAINED_RATE, AttackRageGainedRate);
            realAttrDict.Add(RealAttributeType.REAL_DAMAGED_RAGE_GAINED_RATE, DamagedRageGainedRate);
            realAttrDict.Add(RealAttributeType.REAL_MOVE_SPEED, MoveSpeed);
            realAttrDict.Add(RealAttributeType.REAL_INIT_RAGE, InitRage);
            realAttrDict.Add(RealAttributeType.REAL_RAGE_RECOVER, RageRecover);
            realAttrDict.Add(RealAttributeType.REAL_ALTERNATE_RECOVER_RATE, AlternateRecoverRate);
            realAttrDict.Add(RealAttributeType.REAL_SKILL_DAMAGE_RATE, SkillDamageRate);
            realAttrDict.Add(RealAttributeType.REAL_TOWER_DAMAGE_ADD_RATE, TowerDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ARENA_DAMAGE_ADD_RATE, ArenaDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ENDLESS_DAMAGE_ADD_RATE, EndlessDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_TOWER_DAMAGE_REDUCE_RATE, TowerDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_ARENA_DAMAGE_REDUCE_RATE, ArenaDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_ENDLESS_DAMAGE_REDUCE_RATE, EndlessDamageReduceRate);
            // The money-add rates are registered after the mode damage rates; each matches the
            // one-to-one entry in the reverse table.
            realAttrDict.Add(RealAttributeType.REAL_TOWER_MONEY_ADD_RATE, TowerMoneyAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ARENA_MONEY_ADD_RATE, ArenaMoneyAddRate);
            realAttrDict.Add(RealAttributeType.REAL_ENDLESS_MONEY_ADD_RATE, EndlessMoneyAddRate);
            // The converter types are registered here as entries of their own and also appear as
            // inputs in the reverse table, so they can be updated, read and snapshotted like the
            // rest.
            realAttrDict.Add(RealAttributeType.REAL_ATTACK_PROVIDE_DEFENCE, AttackProvideDefence);
            realAttrDict.Add(RealAttributeType.REAL_ATTACK_PROVIDE_HP, AttackProvideHp);
            realAttrDict.Add(RealAttributeType.REAL_DEFENCE_PROVIDE_ATTACK, DefenceProvideAttack);
            realAttrDict.Add(RealAttributeType.REAL_DEFENCE_PROVIDE_HP, DefenceProvideHp);
            realAttrDict.Add(RealAttributeType.REAL_HP_PROVIDE_ATTACK, HpProvideAttack);
            realAttrDict.Add(RealAttributeType.REAL_HP_PROVIDE_DEFENCE, HpProvideDefence);
            realAttrDict.Add(RealAttributeType.REAL_SKILL_POWER, SkillPower);
            realAttrDict.Add(RealAttributeType.REAL_MISS_CURE_RATE, MissCureRate);
            realAttrDict.Add(RealAttributeType.REAL_HURT_DAMAGE_ADD_RATE, HurtDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_HURT_DAMAGE_REDUCE_RATE, HurtDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_CURE_RAGE, CureRage);
            realAttrDict.Add(RealAttributeType.REAL_ULTIMATE_DAMAGE_RATE, UltimateDamageRate);
            realAttrDict.Add(RealAttributeType.REAL_NORMAL_ATTACK_DAMAGE_RATE, NormalAttackDamageRate);
            realAttrDict.Add(RealAttributeType.REAL_DROP_RAGE_GAINED_RATE, DropRageGainedRate);
            realAttrDict.Add(RealAttributeType.REAL_RAGE_RETAIN, RageRetain);
            realAttrDict.Add(RealAttributeType.REAL_ATTACK_RESISTANCE, AttackResistance);
            realAttrDict.Add(RealAttributeType.REAL_LOST_HP_ENEMY_DAMAGE_ADD_RATE, LostHpEnemyDamageAddRate);

            // Boss types come last. Each of these four also appears in the static reverse table,
            // which is what lets a change to a boss base type reach its variable.
            realAttrDict.Add(RealAttributeType.REAL_WORLD_BOSS_DAMAGE_ADD_RATE, WorldBossDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_WORLD_BOSS_DAMAGE_REDUCE_RATE, WorldBossDamageReduceRate);
            realAttrDict.Add(RealAttributeType.REAL_FACTIONBOSS_DAMAGE_ADD_RATE, FactionBossDamageAddRate);
            realAttrDict.Add(RealAttributeType.REAL_FACTIONBOSS_DAMAGE_REDUCE_RATE, FactionBossDamageReduceRate);
        }
    }
}
