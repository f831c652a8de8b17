/*
 * Holds one hero's battle attributes in a single BaseAttributeCollection and sends every read and
 * write through it. The constructor creates the collection and never replaces it, so
 * ProcessAttributeMessage, Clear, Copy, GetValue and SnapshotBase all work on the same instance
 * for the object's whole life. Values change only when a message is consumed, when Clear runs, or
 * when Copy pulls from another instance. Each read-only property forwards one AttributeType to
 * GetValue. SnapshotBase walks the AttributeType enum and pairs each current value with that
 * type's blocks from the collection.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// data for battle,cannot change in battle.
    /// contain hp,attack and something else...
    /// </summary>
    public class DataHeroBaseData
    {
        /// <summary>
        /// This is the only storage in the class. It is assigned once in the constructor and never
        /// reassigned, so it is non-null on any constructed instance, and every member below reads
        /// or writes this one collection.
        /// </summary>
        private BaseAttributeCollection attributeCollection;

        /// <summary>
        /// Starts with a new collection. The value an untouched attribute reports is decided by
        /// BaseAttributeCollection.GetValue, not by anything in this class.
        /// </summary>
        public DataHeroBaseData()
        {
            attributeCollection = new BaseAttributeCollection();
        }

        /// <summary>
        /// Returns the same instance this object uses, not a copy. Anything done through the
        /// returned reference is seen by GetValue, SnapshotBase and every property here.
        /// </summary>
        public BaseAttributeCollection AttributeCollection
        {
            get { return this.attributeCollection; }
        }

        /// <summary>
        /// This is the only method here that applies a change. The message and the map go straight
        /// to ConsumeMessage, and how the map is read or filled is up to that method. Neither
        /// argument is checked for null at this level.
        /// </summary>
        public void ProcessAttributeMessage(AttributeMessage message, IDictionary<AttributeType, double> map)
        {
            attributeCollection.ConsumeMessage(message, map);
        }

        /// <summary>
        /// clear all value,set to 0
        /// </summary>
        public void Clear()
        {
            // Resets the existing collection in place instead of creating a new one. A reference
            // obtained earlier from AttributeCollection therefore stays valid and sees the cleared
            // state.
            this.attributeCollection.Clear();
        }

        /// <summary>
        /// Central lookup behind every attribute property and SnapshotBase. Each call queries the
        /// collection again, and nothing is cached in this class, so the result always reflects the
        /// latest message, Clear or Copy.
        /// </summary>
        public double GetValue(AttributeType t)
        {
            return attributeCollection.GetValue(t);
        }

        /// <summary>
        /// snapshot
        /// </summary>
        /// <returns></returns>
        public List<FightPowerSnapshot.BaseAttribute> SnapshotBase()
        {
            // Reassigned on every loop pass and only declared outside the loop. Each snapshot
            // entry keeps the list returned for its own type.
            List<FightPowerSnapshot.BaseBlock> attributeBlocks = null;
            List<FightPowerSnapshot.BaseAttribute> ret = new List<FightPowerSnapshot.BaseAttribute>();
            // Enum.GetValues returns every defined AttributeType ordered by underlying value, and
            // the as-cast works because the runtime builds an array of the enum's own type. A type
            // added to the enum is picked up here with no change. Two names sharing one value
            // would produce two entries.
            AttributeType[] values = System.Enum.GetValues(typeof(AttributeType)) as AttributeType[];
            foreach (var t in values)
            {
                // Blocks are read straight from the collection, while the value below comes
                // through GetValue. Both are read in the same pass, so they describe the same
                // state as long as nothing modifies the collection during the loop.
                attributeBlocks = attributeCollection.SnapshotBlocks(t);
                // Example: if the enum defines three names, the returned list has three entries in
                // enum order. Each holds its Type, the number GetValue gives for it, and the
                // blocks from the line above.
                ret.Add(new FightPowerSnapshot.BaseAttribute
                {
                    Type = t,
                    Value = GetValue(t),
                    AttributeBlocks = attributeBlocks
                });
            }

            // A new list is built on every call. Later messages or a Clear on this object do not
            // add or remove entries in a snapshot already returned.
            return ret;
        }

        public void Copy(DataHeroBaseData origin)
        {
            // A null origin is a no-op: current values are kept and nothing is cleared. Callers
            // wanting a reset must call Clear themselves.
            if (origin == null)
            {
                return;
            }

            // Passes the other object's private collection to the collection's own Copy; access is
            // allowed because it is the same class. This object's collection instance is kept, so
            // references from AttributeCollection stay valid after the copy.
            attributeCollection.Copy(origin.attributeCollection);
        }


#region ATTRIBUTES

        /// <summary>
        /// 物理攻击
        /// </summary>
        public double PhysicAttackAbs
        {
            // Every property in this region is get-only and reads exactly one AttributeType
            // through GetValue. None caches and none combines related entries, so this returns
            // only the PHYSIC_ATTACK_ABS entry, with PhysicAttackRate not applied.
            get { return GetValue(AttributeType.PHYSIC_ATTACK_ABS); }
        }

        /// <summary>
        /// 物理攻击%
        /// </summary>
        public double PhysicAttackRate
        {
            // Stored and read separately from PhysicAttackAbs. The getter returns the raw stored
            // number, so its scale is whatever the messages put in.
            get { return GetValue(AttributeType.PHYSIC_ATTACK_RATE); }
        }

        /// <summary>
        /// 魔法攻击
        /// </summary>
        public double MagicAttackAbs
        {
            // MagicAttackAbs and MagicAttackRate are separate keys read by separate getters, and
            // neither getter adjusts the other.
            get { return GetValue(AttributeType.MAGIC_ATTACK_ABS); }
        }

        /// <summary>
        /// 魔法攻击%
        /// </summary>
        public double MagicAttackRate
        {
            get { return GetValue(AttributeType.MAGIC_ATTACK_RATE); }
        }

        /// <summary>
        /// 物理防御
        /// </summary>
        public double PhysicDefenceAbs
        {
            // The defence pairs follow the same split as attack: each Abs or Rate getter returns
            // its own entry untouched.
            get { return GetValue(AttributeType.PHYSIC_DEFENCE_ABS); }
        }

        /// <summary>
        /// 物理防御%
        /// </summary>
        public double PhysicDefenceRate
        {
            get { return GetValue(AttributeType.PHYSIC_DEFENCE_RATE); }
        }

        /// <summary>
        /// 魔法防御
        /// </summary>
        public double MagicDefenceAbs
        {
            get { return GetValue(AttributeType.MAGIC_DEFENCE_ABS); }
        }

        /// <summary>
        /// 魔法防御%
        /// </summary>
        public double MagicDefenceRate
        {
            get { return GetValue(AttributeType.MAGIC_DEFENCE_RATE); }
        }

        /// <summary>
        /// 无视防御
        /// </summary>
        public double IgnoreDefenceRate
        {
            get { return GetValue(AttributeType.IGNORE_DEFENCE_RATE); }
        }

        /// <summary>
        /// 生命
        /// </summary>
        public double Hp
        {
            // Returns the stored HP attribute only. HpRate is a separate entry and is not
            // multiplied in, so with HP 1000 and HpRate 20 this still returns 1000.
            get { return GetValue(AttributeType.HP); }
        }

        /// <summary>
        /// 生命%
        /// </summary>
        public double HpRate
        {
            get { return GetValue(AttributeType.HP_RATE); }
        }

        /// <summary>
        /// 生命恢复
        /// </summary>
        public double HpRecover
        {
            // HpRecover and AlternateHpRecover are distinct keys, and no getter here adds one to
            // the other.
            get { return GetValue(AttributeType.HP_RECOVER); }
        }

        /// <summary>
        /// 辅助生命恢复
        /// </summary>
        public double AlternateHpRecover
        {
            get { return GetValue(AttributeType.ALTERNATE_HP_RECOVER); }
        }

        /// <summary>
        /// 物理穿透
        /// </summary>
        public double PhysicPenetrationAbs
        {
            // The penetration Abs and Rate getters, like the defence ones, return raw entries;
            // nothing in this class subtracts penetration from defence.
            get { return GetValue(AttributeType.PHYSIC_PENETRATION_ABS); }
        }

        /// <summary>
        /// 物理穿透%
        /// </summary>
        public double PhysicPenetrationRate
        {
            get { return GetValue(AttributeType.PHYSIC_PENETRATION_RATE); }
        }

        /// <summary>
        /// 物理破免
        /// </summary>
        public double PhysicProtectRate
        {
            get { return GetValue(AttributeType.PHYSIC_PROTECT_RATE); }
        }

        /// <summary>
        /// 魔法穿透
        /// </summary>
        public double MagicPenetrationAbs
        {
            get { return GetValue(AttributeType.MAGIC_PENETRATION_ABS); }
        }

        /// <summary>
        /// 魔法穿透%
        /// </summary>
        public double MagicPenetrationRate
        {
            get { return GetValue(AttributeType.MAGIC_PENETRATION_RATE); }
        }

        /// <summary>
        /// 魔法破免
        /// </summary>
        public double MagicProtectRate
        {
            get { return GetValue(AttributeType.MAGIC_PROTECT_RATE); }
        }

        /// <summary>
        /// 神圣伤害
        /// </summary>
        public double HolyAttackAbs
        {
            // HolyAttackAbs and HolyAttackAbsResistance are independent entries; nothing here
            // offsets one against the other.
            get { return GetValue(AttributeType.HOLY_ATTACK_ABS); }
        }

        /// <summary>
        /// 神圣减伤
        /// </summary>
        public double HolyAttackAbsResistance
        {
            get { return GetValue(AttributeType.HOLY_ATTACK_ABS_RESISTANCE); }
        }

        /// <summary>
        /// 暴击
        /// </summary>
        public double PhysicCritical
        {
            // The critical family (flat, rate, damage and their resistances) uses six separate
            // keys. This class never combines a chance with its resistance, so each getter reports
            // only its own stored figure.
            get { return GetValue(AttributeType.PHYSIC_CRITICAL); }
        }

        /// <summary>
        /// 抗暴击
        /// </summary>
        public double PhysicCriticalResistance
        {
            get { return GetValue(AttributeType.PHYSIC_CRITICAL_RESISTANCE); }
        }

        /// <summary>
        /// 暴击几率%
        /// </summary>
        public double PhysicCriticalRate
        {
            get { return GetValue(AttributeType.PHYSIC_CRITICAL_RATE); }
        }

        /// <summary>
        /// 抗暴几率%
        /// </summary>
        public double PhysicCriticalResistanceRate
        {
            get { return GetValue(AttributeType.PHYSIC_CRITICAL_RESISTANCE_RATE); }
        }

        /// <summary>
        /// 暴击伤害
        /// </summary>
        public double PhysicCriticalDamage
        {
            get { return GetValue(AttributeType.PHYSIC_CRITICAL_DAMAGE); }
        }

        /// <summary>
        /// 抗暴伤害
        /// </summary>
        public double PhysicCriticalResistanceDamage
        {
            get { return GetValue(AttributeType.PHYSIC_CRITICAL_RESISTANCE_DAMAGE); }
        }

        /// <summary>
        /// 吸血
        /// </summary>
        public double PhysicVampirism
        {
            get { return GetValue(AttributeType.PHYSIC_VAMPIRISM); }
        }

        /// <summary>
        /// 反弹
        /// </summary>
        public double PhysicAttacksReflect
        {
            get { return GetValue(AttributeType.PHYSIC_ATTACKS_REFLECT); }
        }

        /// <summary>
        /// 受治疗加成
        /// </summary>
        public double CureRecovery
        {
            get { return GetValue(AttributeType.CURE_RECOVERY); }
        }

        /// <summary>
        /// 全能属性%
        /// </summary>
        public double AllRecovery
        {
            get { return GetValue(AttributeType.ALL_RECOVERY); }
        }

        /// <summary>
        /// 闪避
        /// </summary>
        public double Miss
        {
            // Miss, MissRate, Hit and HitRate are four separate entries, with no pairing of flat
            // and percent values done in these getters.
            get { return GetValue(AttributeType.MISS); }
        }

        /// <summary>
        /// 闪避%
        /// </summary>
        public double MissRate
        {
            get { return GetValue(AttributeType.MISS_RATE); }
        }

        /// <summary>
        /// 命中
        /// </summary>
        public double Hit
        {
            get { return GetValue(AttributeType.HIT); }
        }

        /// <summary>
        /// 命中%
        /// </summary>
        public double HitRate
        {
            get { return GetValue(AttributeType.HIT_RATE); }
        }

        /// <summary>
        /// 普攻加速
        /// </summary>
        public double AttackAccelerate
        {
            // AttackAccelerate, CastAccelerate and CdReduceRate are read independently; any
            // clamping or combining of these speeds is not done here.
            get { return GetValue(AttributeType.ATTACK_ACCELERATE); }
        }

        /// <summary>
        /// 技能加速
        /// </summary>
        public double CastAccelerate
        {
            get { return GetValue(AttributeType.CAST_ACCELERATE); }
        }

        /// <summary>
        /// 技能冷却缩减
        /// </summary>
        public double CdReduceRate
        {
            get { return GetValue(AttributeType.CD_REDUCE_RATE); }
        }

        /// <summary>
        /// 怒气获得
        /// </summary>
        public double RageGainedRate
        {
            get { return GetValue(AttributeType.RAGE_GAINED_RATE); }
        }

        /// <summary>
        /// 辅助怒气回复
        /// </summary>
        public double AlternateRageRecover
        {
            get { return GetValue(AttributeType.ALTERNATE_RAGE_RECOVER); }
        }

        /// <summary>
        /// 全伤害减免%
        /// </summary>
        public double DamageReduceRate
        {
            // The general damage add and reduce rates are kept apart from the per-element pairs
            // below. No getter in this class sums a general rate with an element-specific one.
            get { return GetValue(AttributeType.DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 全伤害加成%
        /// </summary>
        public double DamageAddRate
        {
            get { return GetValue(AttributeType.DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 物理伤害减免%
        /// </summary>
        public double PhysicDamageReduceRate
        {
            get { return GetValue(AttributeType.PHYSIC_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 物理伤害加成%
        /// </summary>
        public double PhysicDamageAddRate
        {
            get { return GetValue(AttributeType.PHYSIC_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 火焰伤害减免%
        /// </summary>
        public double FireDamageReduceRate
        {
            // Each element has its own add and reduce pair. Reading one element's rate never
            // touches another element's entry.
            get { return GetValue(AttributeType.FIRE_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 火焰伤害加成%
        /// </summary>
        public double FireDamageAddRate
        {
            get { return GetValue(AttributeType.FIRE_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 冰霜伤害减免%
        /// </summary>
        public double IceDamageReduceRate
        {
            get { return GetValue(AttributeType.ICE_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 冰霜伤害加成%
        /// </summary>
        public double IceDamageAddRate
        {
            get { return GetValue(AttributeType.ICE_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 雷电伤害减免%
        /// </summary>
        public double ElectricityDamageReduceRate
        {
            get { return GetValue(AttributeType.ELECTRICITY_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 雷电伤害加成%
        /// </summary>
        public double ElectricityDamageAddRate
        {
            get { return GetValue(AttributeType.ELECTRICITY_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 毒素伤害减免%
        /// </summary>
        public double PoisonDamageReduceRate
        {
            get { return GetValue(AttributeType.POISON_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 毒素伤害加成%
        /// </summary>
        public double PoisonDamageAddRate
        {
            get { return GetValue(AttributeType.POISON_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 大自然伤害减免%
        /// </summary>
        public double NatureDamageReduceRate
        {
            get { return GetValue(AttributeType.NATURE_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 大自然伤害加成%
        /// </summary>
        public double NatureDamageAddRate
        {
            get { return GetValue(AttributeType.NATURE_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 恶魔伤害减免%
        /// </summary>
        public double DemonDamageReduceRate
        {
            get { return GetValue(AttributeType.DEMON_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 恶魔伤害加成%
        /// </summary>
        public double DemonDamageAddRate
        {
            get { return GetValue(AttributeType.DEMON_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 混合种族伤害减免%
        /// </summary>
        public double AllDamageReduceRate
        {
            get { return GetValue(AttributeType.ALL_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 混合种族伤害加成%
        /// </summary>
        public double AllDamageAddRate
        {
            get { return GetValue(AttributeType.ALL_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 多次攻击伤害%
        /// </summary>
        public double MultiTimesDamageRate
        {
            get { return GetValue(AttributeType.MULTI_TIMES_DAMAGE_RATE); }
        }

        /// <summary>
        /// 对玩家伤害减免%
        /// </summary>
        public double PvpDamageReduceRate
        {
            // The PvP pair is, like every getter here, a direct lookup with no dependence on who
            // the target is; choosing when to use it is left to the caller.
            get { return GetValue(AttributeType.PVP_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 对玩家伤害加成%
        /// </summary>
        public double PvpDamageAddRate
        {
            get { return GetValue(AttributeType.PVP_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 战斗移速
        /// </summary>
        public double MoveSpeedFightAbs
        {
            // Fight and town move speeds are distinct entries, so a value stored for one never
            // changes what the other getter returns.
            get { return GetValue(AttributeType.MOVE_SPEED_FIGHT_ABS); }
        }

        /// <summary>
        /// 主城移速
        /// </summary>
        public double MoveSpeedTownAbs
        {
            get { return GetValue(AttributeType.MOVE_SPEED_TOWN_ABS); }
        }

        /// <summary>
        /// 普攻怒气获得
        /// </summary>
        public double AttackRageGainedRate
        {
            get { return GetValue(AttributeType.ATTACK_RAGE_GAINED_RATE); }
        }

        /// <summary>
        /// 被打怒气获得
        /// </summary>
        public double DamagedRageGainedRate
        {
            get { return GetValue(AttributeType.DAMAGED_RAGE_GAINED_RATE); }
        }

        /// <summary>
        /// 初始怒气值
        /// </summary>
        public double InitRage
        {
            // InitRage, RageRecover and the rage-gain rates are separate keys. None of these
            // getters reads or changes the hero's current rage; they only return stored attribute
            // numbers.
            get { return GetValue(AttributeType.INIT_RAGE); }
        }

        /// <summary>
        /// 主动怒气回复
        /// </summary>
        public double RageRecover
        {
            get { return GetValue(AttributeType.RAGE_RECOVER); }
        }

        /// <summary>
        /// 主动技能冷却
        /// </summary>
        public double AlternateRecoverRate
        {
            get { return GetValue(AttributeType.ALTERNATE_RECOVER_RATE); }
        }

        /// <summary>
        /// 技能伤害%
        /// </summary>
        public double SkillDamageRate
        {
            // SkillDamageRate, UltimateDamageRate and NormalAttackDamageRate are three independent
            // keys, and none of these getters adds DamageAddRate to them.
            get { return GetValue(AttributeType.SKILL_DAMAGE_RATE); }
        }

        /// <summary>
        /// 死亡之塔增益%
        /// </summary>
        public double TowerDamageAddRate
        {
            // The tower, arena and endless getters each return a mode-specific entry. Nothing here
            // checks which mode is active, so all of them can be read at any time.
            get { return GetValue(AttributeType.TOWER_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 竞技场增伤
        /// </summary>
        public double ArenaDamageAddRate
        {
            get { return GetValue(AttributeType.ARENA_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 永恒之塔增伤
        /// </summary>
        public double EndlessDamageAddRate
        {
            get { return GetValue(AttributeType.ENDLESS_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 死亡之塔减伤%
        /// </summary>
        public double TowerDamageReduceRate
        {
            get { return GetValue(AttributeType.TOWER_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 竞技场减伤
        /// </summary>
        public double ArenaDamageReduceRate
        {
            get { return GetValue(AttributeType.ARENA_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 永恒之塔减伤
        /// </summary>
        public double EndlessDamageReduceRate
        {
            get { return GetValue(AttributeType.ENDLESS_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 死亡之塔金币加成%
        /// </summary>
        public double TowerMoneyAddRate
        {
            // The money add rates live in the same collection as combat values and are also
            // included in every SnapshotBase result.
            get { return GetValue(AttributeType.TOWER_MONEY_ADD_RATE); }
        }

        /// <summary>
        /// 竞技场金币加成%
        /// </summary>
        public double ArenaMoneyAddRate
        {
            get { return GetValue(AttributeType.ARENA_MONEY_ADD_RATE); }
        }

        /// <summary>
        /// 永恒之塔金币加成%
        /// </summary>
        public double EndlessMoneyAddRate
        {
            get { return GetValue(AttributeType.ENDLESS_MONEY_ADD_RATE); }
        }

        /// <summary>
        /// 攻转防御
        /// </summary>
        public double AttackProvideDefence
        {
            // The provide-style getters return only the stored conversion figure. This class never
            // applies it to attack, defence or HP, so PhysicAttackAbs and the rest are unaffected
            // by these entries.
            get { return GetValue(AttributeType.ATTACK_PROVIDE_DEFENCE); }
        }

        /// <summary>
        /// 攻转生命
        /// </summary>
        public double AttackProvideHp
        {
            get { return GetValue(AttributeType.ATTACK_PROVIDE_HP); }
        }

        /// <summary>
        /// 防转攻击
        /// </summary>
        public double DefenceProvideAttack
        {
            get { return GetValue(AttributeType.DEFENCE_PROVIDE_ATTACK); }
        }

        /// <summary>
        /// 防转生命
        /// </summary>
        public double DefenceProvideHp
        {
            get { return GetValue(AttributeType.DEFENCE_PROVIDE_HP); }
        }

        /// <summary>
        /// 生命转攻击
        /// </summary>
        public double HpProvideAttack
        {
            get { return GetValue(AttributeType.HP_PROVIDE_ATTACK); }
        }

        /// <summary>
        /// 生命转防御
        /// </summary>
        public double HpProvideDefence
        {
            get { return GetValue(AttributeType.HP_PROVIDE_DEFENCE); }
        }

        /// <summary>
        /// 技能强度
        /// </summary>
        public double SkillPower
        {
            // SkillPower is a standalone entry with no link here to SkillDamageRate or the attack
            // values.
            get { return GetValue(AttributeType.SKILL_POWER); }
        }

        /// <summary>
        /// 未命中治疗加成%
        /// </summary>
        public double MissCureRate
        {
            get { return GetValue(AttributeType.MISS_CURE_RATE); }
        }

        /// <summary>
        /// 受治疗伤害加成%
        /// </summary>
        public double HurtDamageAddRate
        {
            // HurtDamageAddRate and HurtDamageReduceRate are a separate add and reduce pair,
            // distinct from the general DamageAddRate and DamageReduceRate.
            get { return GetValue(AttributeType.HURT_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 受治疗伤害减免%
        /// </summary>
        public double HurtDamageReduceRate
        {
            get { return GetValue(AttributeType.HURT_DAMAGE_REDUCE_RATE); }
        }

        /// <summary>
        /// 治疗时获得怒气
        /// </summary>
        public double CureRage
        {
            get { return GetValue(AttributeType.CURE_RAGE); }
        }

        /// <summary>
        /// 大招伤害加成%
        /// </summary>
        public double UltimateDamageRate
        {
            get { return GetValue(AttributeType.ULTIMATE_DAMAGE_RATE); }
        }

        /// <summary>
        /// 普通攻击伤害加成%
        /// </summary>
        public double NormalAttackDamageRate
        {
            get { return GetValue(AttributeType.NORMAL_ATTACK_DAMAGE_RATE); }
        }

        /// <summary>
        /// 击杀时怒气获取量
        /// </summary>
        public double DropRageGainedRate
        {
            get { return GetValue(AttributeType.DROP_RAGE_GAINED_RATE); }
        }

        /// <summary>
        /// 战斗结束怒气保留%
        /// </summary>
        public double RageRetain
        {
            // RageRetain is just a stored number here; applying it at the end of a fight is not
            // done by this class.
            get { return GetValue(AttributeType.RAGE_RETAIN); }
        }

        /// <summary>
        /// 伤害吸收值
        /// </summary>
        public double AttackResistance
        {
            // AttackResistance is read like any other attribute. This getter does not consume or
            // reduce it when damage is absorbed, since the class has no per-battle state.
            get { return GetValue(AttributeType.ATTACK_RESISTANCE); }
        }

        /// <summary>
        /// 损失生命时对敌方造成额外伤害
        /// </summary>
        public double LostHpEnemyDamageAddRate
        {
            get { return GetValue(AttributeType.LOST_HP_ENEMY_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 世界boss增伤
        /// </summary>
        public double WorldBossDamageAddRate
        {
            get { return GetValue(AttributeType.WORLD_BOSS_DAMAGE_ADD_RATE); }
        }

        /// <summary>
        /// 世界boss减免
        /// </summary>
        public double WorldBossDamageReduceRate
        {
            // Last named getter. A new AttributeType needs a property here only for named access,
            // because GetValue and SnapshotBase already cover every enum value.
            get { return GetValue(AttributeType.WORLD_BOSS_DAMAGE_REDUCE_RATE); }
        }

#endregion ATTRIBUTES
    }
}
