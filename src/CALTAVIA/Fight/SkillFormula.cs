/*
 * Computes combat numbers from two fighters' attributes and the static damage-formula config. It
 * produces hit-outcome chances, multiplier factors, base damage for skills and buffs, and the
 * final per-hit damage. DamageValue is the main path: it takes a base damage and multiplies it
 * through defence, add/reduce, attribute, lost-HP, critical or block, multi-hit, mode and
 * fight-power factors, then applies a random float. Random rolls come from
 * FightCommonStatus.RandomSingle with the caller's RandomStatus. ProcessCriticalAndMiss and
 * GetRealDamageType make their own draws for the critical, block and damage-type inputs that
 * DamageValue takes. When the config is null, factors that read it fall back to 0 for chances and
 * 1 for multipliers.
 */
using System;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 伤害计算公式
    /// </summary>
    public static class SkillFormula
    {
        /// <summary>
        /// Read once when the type is initialized. Every method that reads it either checks for
        /// null first or, for the two protect methods, is only reached after such a check.
        /// </summary>
        private static readonly ConfDamageFormulaConst conf = Config.damageformulaconst;

        /// <summary>
        /// 技能伤害加成及抵消
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="data"></param>
        public static double DamageRate(IFightActor caster, ISkillData data)
        {
            // Starts at 1, so a skill with none of the three flags set gets a neutral rate. Each
            // set flag multiplies in the caster's matching rate, e.g. a normal-attack rate of 1.2
            // and a skill rate of 1.5 give 1.8.
            double rate = 1.0;

            if (data.IsUseNormalAttackDamageRate)
            {
                rate *= caster.GetVariableValue(RealAttributeType.REAL_NORMAL_ATTACK_DAMAGE_RATE);
            }

            if (data.IsUseSkillDamageRate)
            {
                rate *= caster.GetVariableValue(RealAttributeType.REAL_SKILL_DAMAGE_RATE);
            }

            if (data.IsUseUltimateDamageRate)
            {
                rate *= caster.GetVariableValue(RealAttributeType.REAL_ULTIMATE_DAMAGE_RATE);
            }

            return rate;
        }

        #region 计算公式

        /// <summary>
        /// 闪避几率
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double MissRatio(IFightActor caster, IFightActor receiver)
        {
            if (conf == null) return 0;
            double transform_param;
            // The receiver's miss rating minus the caster's hit rating selects one of three bands
            // around zero, split at plus and minus miss_transform_max.
            var valDiffer = receiver.GetVariableValue(RealAttributeType.REAL_MISS) -
                            caster.GetVariableValue(RealAttributeType.REAL_HIT);
            // Far below the band: a hyperbolic tail that approaches
            // -miss_transform_extreme_miss_ratio as the difference becomes more negative, because
            // param1 divided by an ever larger negative denominator shrinks toward zero.
            if (valDiffer <= -conf.miss_transform_max)
            {
                transform_param = -conf.miss_transform_extreme_miss_ratio -
                                  conf.miss_weak_transform_param1/(valDiffer - conf.miss_weak_transform_param2);
            }
            else if (valDiffer < conf.miss_transform_max)
            {
                // Linear band. With, say, miss_transform_max 100 and miss_ratio_transform_max 0.2,
                // a difference of 50 gives 0.2 / 100 * 50 = 0.1.
                transform_param = conf.miss_ratio_transform_max/conf.miss_transform_max*valDiffer;
            }
            else
            {
                // Mirror of the low tail; it approaches +miss_transform_extreme_miss_ratio as the
                // difference grows.
                transform_param = conf.miss_transform_extreme_miss_ratio -
                                  conf.miss_weak_transform_param1/(valDiffer + conf.miss_weak_transform_param2);
            }
            // The band term is added to the flat miss-rate minus hit-rate difference. The sum is
            // floored at 0 but not capped, and ProcessCriticalAndMiss rescales totals above 1.
            var ratio = Math.Max(0,
                receiver.GetVariableValue(RealAttributeType.REAL_MISS_RATE) -
                caster.GetVariableValue(RealAttributeType.REAL_HIT_RATE) + transform_param);
            return ratio;
        }

        /// <summary>
        /// 暴击几率
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double CriticalRatio(IFightActor caster, IFightActor receiver)
        {
            if (conf == null) return 0;
            double transform_param = 0;
            // Same three-band shape as MissRatio, using the caster's critical rating minus the
            // receiver's critical resistance and the critical_* config keys.
            var valDiffer = caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_CRITICAL) -
                            receiver.GetVariableValue(RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE);
            if (valDiffer <= -conf.critical_transform_max)
            {
                transform_param = -conf.critical_transform_extreme_critical_ratio -
                                  conf.critical_weak_transform_param1/
                                  (valDiffer - conf.critical_weak_transform_param2);
            }
            else if (valDiffer < conf.critical_transform_max)
            {
                transform_param = conf.critical_ratio_transform_max/conf.critical_transform_max*valDiffer;
            }
            else
            {
                transform_param = conf.critical_transform_extreme_critical_ratio -
                                  conf.critical_weak_transform_param1/
                                  (valDiffer + conf.critical_weak_transform_param2);
            }
            // Flat critical rate minus critical resistance rate, plus the band term, floored at 0.
            var ratio = Math.Max(0,
                caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_CRITICAL_RATE) -
                receiver.GetVariableValue(RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_RATE) + transform_param);
            return ratio;
        }

        /// <summary>
        /// 不同属性伤害加成和抵抗
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <param name="damageAttribute"></param>
        /// <returns></returns>
        public static double AttributeDamageAddReduce(IFightActor caster, IFightActor receiver,
            DamageAttribute damageAttribute)
        {
            //计算伤害增益
            double addReduceRate = 1;
            // Each element multiplies (1 + caster add rate) by the inverse of (1 + receiver reduce
            // rate), e.g. add 0.3 and reduce 0.1 give 1.3 / 1.1 ≈ 1.18. NONE and any other value
            // fall through to the neutral 1.
            switch (damageAttribute)
            {
                case DamageAttribute.FIRE:
                    addReduceRate = Math.Max(0,
                        (1 + caster.GetVariableValue(RealAttributeType.REAL_FIRE_DAMAGE_ADD_RATE))/
                        (1 + receiver.GetVariableValue(RealAttributeType.REAL_FIRE_DAMAGE_REDUCE_RATE)));
                    break;
                case DamageAttribute.ICE:
                    addReduceRate = Math.Max(0,
                        (1 + caster.GetVariableValue(RealAttributeType.REAL_ICE_DAMAGE_ADD_RATE))/
                        (1 + receiver.GetVariableValue(RealAttributeType.REAL_ICE_DAMAGE_REDUCE_RATE)));
                    break;
                case DamageAttribute.DEMON:
                    addReduceRate = Math.Max(0,
                        (1 + caster.GetVariableValue(RealAttributeType.REAL_DEMON_DAMAGE_ADD_RATE))/
                        (1 + receiver.GetVariableValue(RealAttributeType.REAL_DEMON_DAMAGE_REDUCE_RATE)));
                    break;
                case DamageAttribute.NATURE:
                    addReduceRate = Math.Max(0,
                        (1 + caster.GetVariableValue(RealAttributeType.REAL_NATURE_DAMAGE_ADD_RATE))/
                        (1 + receiver.GetVariableValue(RealAttributeType.REAL_NATURE_DAMAGE_REDUCE_RATE)));
                    break;
                default:
                    break;
            }
            return addReduceRate;
        }

        /// <summary>
        /// 伤害吸血几率
        /// </summary>
        /// <param name="damageType"></param>
        /// <param name="caster"></param>
        /// <returns></returns>
        public static double VampirismRate(DamageType damageType, IFightActor caster)
        {
            double vampirismRate = 0;
            //计算伤害吸血
            switch (damageType)
            {
                case DamageType.PHYSICAL:
                case DamageType.MAGICAL:
                    // Physical and magical damage share the same drain: the caster's vampirism
                    // rate scaled by its overall recovery rate and the stage's PVP heal rate. Holy
                    // damage never drains, and any other type throws.
                    vampirismRate = caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_VAMPIRISM)*
                                    caster.GetVariableValue(RealAttributeType.REAL_ALL_RECOVERY)*
                                    StageManager.Instance.PVPHealRate;
                    break;
                case DamageType.HOLY:
                    vampirismRate = 0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("damageType", damageType, null);
            }
            return vampirismRate;
        }

        /// <summary>
        /// 伤害反伤几率
        /// </summary>
        /// <param name="damageType"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double ReflectRate(DamageType damageType, IFightActor receiver)
        {
            double reflectRate = 0;
            //计算伤害反弹
            switch (damageType)
            {
                case DamageType.PHYSICAL:
                case DamageType.MAGICAL:
                    // Physical and magical hits both read the receiver's physical reflect rate;
                    // holy hits reflect nothing.
                    reflectRate = receiver.GetVariableValue(RealAttributeType.REAL_PHYSIC_ATTACKS_REFLECT);
                    break;
                case DamageType.HOLY:
                    reflectRate = 0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("damageType", damageType, null);
            }
            return reflectRate;
        }

        /// <summary>
        /// 剩余血量影响伤害增减
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double LostHPDamageAddReduce(IFightActor caster, IFightActor receiver)
        {
            if (conf == null) return 1;
            // A zero step size would divide by zero in the truncations below, so the factor stays
            // neutral instead.
            if (ExtendedFloat.IsZero(conf.lost_hp_ratio_standard) ||
                ExtendedFloat.IsZero(conf.lost_hp_enemy_ratio_standard))
                return 1;
            // Each lost-HP term counts whole steps, because the int cast truncates the quotient
            // toward zero. With a 0.1 step, a lost rate of 0.35 counts 3 steps; times a 0.02 add
            // rate that gives 0.06.
            var addScalar = ((int) (caster.GetVariableValue(RealAttributeType.REAL_LOST_HP_RATE)/
                                    conf.lost_hp_ratio_standard))*
                            caster.GetVariableValue(RealAttributeType.REAL_HURT_DAMAGE_ADD_RATE);
            var reduceScalar = ((int) (receiver.GetVariableValue(RealAttributeType.REAL_LOST_HP_RATE)/
                                       conf.lost_hp_ratio_standard))*
                               receiver.GetVariableValue(RealAttributeType.REAL_HURT_DAMAGE_REDUCE_RATE);
            // Uses the receiver's lost HP against the separate enemy step size, scaled by the
            // caster's bonus against wounded targets.
            var addEnemyScalar = ((int) (receiver.GetVariableValue(RealAttributeType.REAL_LOST_HP_RATE)/
                                         conf.lost_hp_enemy_ratio_standard))*
                                 caster.GetVariableValue(RealAttributeType.REAL_LOST_HP_ENEMY_DAMAGE_ADD_RATE);
            // Clamped to the range 0 to 2, e.g. 1 + 0.06 - 0.02 + 0.1 = 1.14 passes unchanged.
            return Math.Min(2,Math.Max(0, 1 + addScalar - reduceScalar + addEnemyScalar));
        }

        /// <summary>
        /// 系统伤害
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double SystemDamageAddReduce(IFightActor caster, IFightActor receiver)
        {
            // Six mode factors, each 1 + caster add rate - receiver reduce rate floored at 0, are
            // multiplied together. For example, PVP add 0.2 and reduce 0.5 give 0.7. Any single
            // factor at 0 zeroes the whole product, and a pair with both rates at 0 leaves its
            // factor at 1.
            var pvp = Math.Max(0, 1 + caster.GetVariableValue(RealAttributeType.REAL_PVP_DAMAGE_ADD_RATE) -
                              receiver.GetVariableValue(RealAttributeType.REAL_PVP_DAMAGE_REDUCE_RATE));
            var acr = Math.Max(0, 1 + caster.GetVariableValue(RealAttributeType.REAL_ARENA_DAMAGE_ADD_RATE) -
                              receiver.GetVariableValue(RealAttributeType.REAL_ARENA_DAMAGE_REDUCE_RATE));
            var endless = Math.Max(0,
                1 + caster.GetVariableValue(RealAttributeType.REAL_ENDLESS_DAMAGE_ADD_RATE) -
                receiver.GetVariableValue(RealAttributeType.REAL_ENDLESS_DAMAGE_REDUCE_RATE));
            var tower = Math.Max(0,
                1 + caster.GetVariableValue(RealAttributeType.REAL_TOWER_DAMAGE_ADD_RATE) -
                receiver.GetVariableValue(RealAttributeType.REAL_TOWER_DAMAGE_REDUCE_RATE));
            var factionBoss = Math.Max(0,
                1 + caster.GetVariableValue(RealAttributeType.REAL_FACTIONBOSS_DAMAGE_ADD_RATE) -
                receiver.GetVariableValue(RealAttributeType.REAL_FACTIONBOSS_DAMAGE_REDUCE_RATE));
            var worldBoss = Math.Max(0,
                1 + caster.GetVariableValue(RealAttributeType.REAL_WORLD_BOSS_DAMAGE_ADD_RATE) -
                receiver.GetVariableValue(RealAttributeType.REAL_WORLD_BOSS_DAMAGE_REDUCE_RATE));
            return pvp*acr*endless*tower*factionBoss*worldBoss;
        }

        /// <summary>
        /// 格挡伤害率
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <param name="damageType"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private static double ResistentDamageRate(IFightActor caster, IFightActor receiver, DamageType damageType,
            RandomStatus status)
        {
            // With no config the defence step is skipped entirely: it returns a neutral 1 without
            // consuming a random draw.
            if (conf == null) return 1;
            //PhysicProtectRatio(攻击方)
            double damageReduceRatio = 0;
            // Only physical and magical types get a protect ratio, and each draws one random
            // value. Any other type leaves the ratio at 0, which reduces the quotient to attack /
            // attack.
            if (damageType == DamageType.PHYSICAL)
            {
                damageReduceRatio = PhysicProtectAddReduce(caster, receiver, status);
            }
            else if (damageType == DamageType.MAGICAL)
            {
                damageReduceRatio = MagicProtectAddReduce(caster, receiver, status);
            }
            //PhysicAttack(攻击方)
            var attack = Math.Max(0,
                caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_ATTACK) -
                receiver.GetVariableValue(RealAttributeType.REAL_ATTACK_RESISTANCE));
            //PhysicDefence
            var defence = Math.Max(0,
                receiver.GetVariableValue(RealAttributeType.REAL_PHYSIC_DEFENCE) -
                caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_PENETRATION_ABS));
            //公式
            var damageRate = Math.Max(0, attack/(attack + 2*defence*damageReduceRatio));
            // Computes attack / (attack + 2 × defence × protect ratio), with attack and defence
            // already reduced by the other side's resistance or absolute penetration and floored
            // at 0. For example, attack 1000, defence 500 and ratio 1 give 1000 / 2000 = 0.5. A
            // NaN from 0 / 0 passes through Math.Max, and DamageValue's NaN check later turns it
            // into 0.
            return damageRate;
        }

        /// <summary>
        /// 物理伤害减免
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        static private double PhysicProtectAddReduce(IFightActor caster, IFightActor receiver, RandomStatus status)
        {
            Single extremeValue = 0.0f;
            // One draw against the caster's ignore-defence chance. On success the configured
            // penetration rate, floored at 0, is taken off the ratio. The draw is made whether or
            // not the chance is zero.
            var ret = Singleton<FightCommonStatus>.Instance.RandomSingle(status);
            if (ret < caster.GetVariableValue(RealAttributeType.REAL_IGNORE_DEFENCE))
            {
                // conf is non-null here because this method is only reached after
                // ResistentDamageRate's null check.
                extremeValue = Math.Max(0, conf.penetration_rate);
            }
            // Computes 1 + receiver protect rate - caster penetration rate - ignore-defence bonus.
            // The result is not clamped here.
            var phpRatio = 1 + receiver.GetVariableValue(RealAttributeType.REAL_PHYSIC_PROTECT_RATE) -
                           caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_PENETRATION_RATE) - extremeValue;
            return phpRatio;
        }

        /// <summary>
        /// 法术伤害减免
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        static private double MagicProtectAddReduce(IFightActor caster, IFightActor receiver, RandomStatus status)
        {
            Single extremeValue = 0.0f;
            // Same roll and formula as PhysicProtectAddReduce, using the magic protect and magic
            // penetration rates.
            var ret = Singleton<FightCommonStatus>.Instance.RandomSingle(status);
            if (ret < caster.GetVariableValue(RealAttributeType.REAL_IGNORE_DEFENCE))
            {
                extremeValue = Math.Max(0, conf.penetration_rate);
            }
            var mpRatio = 1 + receiver.GetVariableValue(RealAttributeType.REAL_MAGIC_PROTECT_RATE) -
                          caster.GetVariableValue(RealAttributeType.REAL_MAGIC_PENETRATION_RATE) -
                          extremeValue;
            return mpRatio;
        }

        /// <summary>
        /// 战力影响伤害增减
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double FightPowerDamageAddReduce(IFightActor caster, IFightActor receiver)
        {
            // Computes 1 + caster add rate - receiver reduce rate, floored at 0. DamageValue
            // applies it exactly once, on both the holy and non-holy paths.
            var fightPowerRate = Math.Max(0,
                1 + caster.GetVariableValue(RealAttributeType.REAL_FIGHTPOWER_DAMAGE_ADD_RATE) -
                receiver.GetVariableValue(RealAttributeType.REAL_FIGHTPOWER_DAMAGE_REDUCE_RATE));
            return fightPowerRate;
        }

        /// <summary>
        /// 系统伤害加减成
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double DamageAddReduce(IFightActor caster, IFightActor receiver)
        {
            // Same shape as FightPowerDamageAddReduce, using the general damage add and reduce
            // rates.
            return Math.Max(0, 1 + caster.GetVariableValue(RealAttributeType.REAL_DAMAGE_ADD_RATE) -
                               receiver.GetVariableValue(RealAttributeType.REAL_DAMAGE_REDUCE_RATE));
        }

        /// <summary>
        /// 物理伤害加成和抵消
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public static double PhysicDamageAddReduce(IFightActor caster, IFightActor receiver)
        {
            if (conf == null) return 1;
            double ret = 0;
            var diff = caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_DAMAGE_ADD_RATE) -
                       receiver.GetVariableValue(RealAttributeType.REAL_PHYSIC_DAMAGE_REDUCE_RATE);
            // Three bands like MissRatio, but centred on a factor of 1. Inside plus or minus
            // physic_damage_add_reduce_max the factor is simply 1 + diff, so a diff of 0.3 gives
            // 1.3. Beyond that, a hyperbolic tail approaches 1 plus or minus
            // physic_damage_add_reduce_extreme.
            if (diff <= -conf.physic_damage_add_reduce_max)
            {
                ret = 1 - conf.physic_damage_add_reduce_extreme - conf.physic_damage_add_reduce_param1/
                      (diff - conf.physic_damage_add_reduce_param2);
            }
            else if (diff < conf.physic_damage_add_reduce_max)
            {
                ret = 1 + diff;
            }
            else
            {
                ret = 1 + conf.physic_damage_add_reduce_extreme - conf.physic_damage_add_reduce_param1/
                      (diff + conf.physic_damage_add_reduce_param2);
            }
            // Floored at 0 so a deep negative tail cannot flip the sign of the damage.
            return Math.Max(0, ret);
        }

        /// <summary>
        /// 暴击miss判定
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <param name="critical"></param>
        /// <param name="block"></param>
        /// <param name="status"></param>
        public static void ProcessCriticalAndMiss(IFightActor caster, IFightActor receiver, out bool critical,
            out bool block, RandomStatus status)
        {
            // Both outputs start false, so a roll past both bands leaves a normal hit.
            critical = false;
            block = false;
            var criticalRate = CriticalRatio(caster, receiver);
            var missRate = MissRatio(caster, receiver);
            // When the two chances together exceed 1, they are scaled to sum to exactly 1 while
            // keeping their ratio: 0.6 and 0.6 become 0.5 and 0.5.
            if (missRate + criticalRate > 1)
            {
                var totalRate = criticalRate + missRate;
                criticalRate /= totalRate;
                missRate /= totalRate;
            }
            // A single draw is split into consecutive bands. Below criticalRate is a critical; the
            // next band, missRate wide, sets block. The critical band is tested first.
            var ret = Singleton<FightCommonStatus>.Instance.RandomSingle(status);
            if (ret < criticalRate)
            {
                critical = true;
            }
            else if (ret < criticalRate + missRate)
            {
                block = true;
            }
        }

        /// <summary>
        /// 真伤过程计算
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        public static double HolyFinalDamage(IFightActor caster, IFightActor receiver)
        {
            // Flat holy bonus that DamageValue adds to non-holy hits. It is not floored, so a
            // receiver resistance above the caster's value makes it negative.
            var holyDamageRate = caster.GetVariableValue(RealAttributeType.REAL_HOLY_ATTACK_ABS) -
                                 receiver.GetVariableValue(RealAttributeType.REAL_HOLY_ATTACK_ABS_RESISTANCE);
            return holyDamageRate;
        }

        /// <summary>
        /// 多重伤害倍数(3倍伤害)
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private static double MultiTimesDamageRate(IFightActor caster, RandomStatus status)
        {
            if (conf == null) return 1;
            Single multipleRate = 1;
            // One draw against the caster's multi-hit chance. On success the configured multiple
            // is used, never less than 1, so this roll can only keep or raise damage.
            var ret = Singleton<FightCommonStatus>.Instance.RandomSingle(status);
            if (ret < caster.GetVariableValue(RealAttributeType.REAL_MULTI_TIMES_DAMAGE_RATE))
            {
                multipleRate = Math.Max(1, conf.multiple_rate);
            }
            return multipleRate;
        }

        /// <summary>
        /// 暴击倍率
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        private static double CriticalDamgeRate(IFightActor caster, IFightActor receiver)
        {
            if (conf == null) return 1;
            // Caster critical damage minus receiver resistance, capped at critical_damage_max and
            // then raised to at least 1. For example, 2.5 with a cap of 3 stays 2.5, and a cap
            // below 1 yields 1.
            return Math.Max(1,
                Math.Min(conf.critical_damage_max, caster.GetVariableValue(RealAttributeType.REAL_PHYSIC_CRITICAL_DAMAGE) -
                                                   receiver.GetVariableValue(
                                                       RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_DAMAGE)));
        }

        /// <summary>
        /// 单次伤害值
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="receiver"></param>
        /// <param name="damageType"></param>
        /// <param name="damageAttribute"></param>
        /// <param name="baseDamage"></param>
        /// <param name="status"></param>
        /// <param name="critical"></param>
        /// <param name="bloack"></param>
        /// <returns></returns>
        public static double DamageValue(IFightActor caster, IFightActor receiver, DamageType damageType,
            DamageAttribute damageAttribute, double baseDamage, RandomStatus status, bool critical = false,
            bool bloack = false)
        {
            //基础伤害
            var tempDamage = baseDamage;
            // Computed up front because both the holy shortcut and the final product use it.
            var fightPowerAddRate = FightPowerDamageAddReduce(caster, receiver);
            // Holy damage keeps only fight power and the caster's damage factor. It skips defence,
            // every add/reduce factor, critical or block, the multi-hit roll, attribute
            // resistance, the NaN check and the float.
            if (damageType == DamageType.HOLY)
            {
                tempDamage = tempDamage*fightPowerAddRate*caster.GetDamageFactor();
                return tempDamage;
            }
            //防御成功影响伤害率
            var resitentDamageRate = ResistentDamageRate(caster, receiver, damageType, status);
            //系统奖励伤害
            var damageAddReduceRate = DamageAddReduce(caster, receiver);
            var physicAddReduceRate = PhysicDamageAddReduce(caster, receiver);
            //不同属性伤害加成和抵抗
            var attributeDamageAddReduceRate = AttributeDamageAddReduce(caster, receiver, damageAttribute);
            //剩余血量影响伤害增减
            var lostDamageAddReuseRate = LostHPDamageAddReduce(caster, receiver);
            //真伤加成
            var holyVariation = HolyFinalDamage(caster, receiver);
            // The non-holy factors multiply together before the critical or block branch, e.g.
            // base 1000 × defence 0.5 × physic 1.2 × attribute 1 × lost-HP 1 × add/reduce 1 = 600.
            tempDamage = tempDamage*resitentDamageRate*physicAddReduceRate*attributeDamageAddReduceRate*
                         lostDamageAddReuseRate*damageAddReduceRate;
            if (critical)
            {
                //暴击倍率;
                var criticalRate = CriticalDamgeRate(caster, receiver);
                // The holy bonus is added after the critical multiplier, so it is not scaled by
                // it: 600 × 1.5 + 50 = 950.
                tempDamage = tempDamage*criticalRate + holyVariation;
            }
            else if (bloack)
            {
                // A block negates the damage plus the holy bonus and scales it by the receiver's
                // miss-cure rate, overall recovery and the PVP heal rate, so with positive factors
                // the result is negative.
                tempDamage = -(tempDamage + holyVariation)*receiver.GetVariableValue(RealAttributeType.REAL_MISS_CURE_RATE)*
                             receiver.GetVariableValue(RealAttributeType.REAL_ALL_RECOVERY)*StageManager.Instance.PVPHealRate;
            }
            else
            {
                tempDamage = tempDamage + holyVariation;
            }
            //多重伤害倍数
            var multiTimesDamageRate = MultiTimesDamageRate(caster, status);
            //系统伤害加成和替换
            var systemDamageAddReduceRate = SystemDamageAddReduce(caster, receiver);
            // Multi-hit, mode and fight-power factors and the caster's damage factor apply to all
            // three branches, including a negated block value.
            tempDamage = tempDamage*multiTimesDamageRate*systemDamageAddReduceRate*fightPowerAddRate*caster.GetDamageFactor();
            // Each element reduces damage by the receiver's matching status resistance, so 0.25
            // keeps 75%. Any attribute other than the five listed throws.
            switch (damageAttribute)
            {
                case DamageAttribute.NONE:
                    break;
                case DamageAttribute.ICE:
                    tempDamage *= 1.0f - receiver.GetStatusValue(StatusValueType.RESIST_ICE_RATE);
                    break;
                case DamageAttribute.FIRE:
                    tempDamage *= 1.0f - receiver.GetStatusValue(StatusValueType.RESIST_FIRE_RATE);
                    break;
                case DamageAttribute.DEMON:
                    tempDamage *= 1.0f - receiver.GetStatusValue(StatusValueType.RESIST_DEMON_RATE);
                    break;
                case DamageAttribute.NATURE:
                    tempDamage *= 1.0f - receiver.GetStatusValue(StatusValueType.RESIST_NATURE_RATE);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("damageAttribute", damageAttribute, null);
            }

            //出现无穷或者无效值,直接设置为0
            if (double.IsInfinity(tempDamage) || double.IsNaN(tempDamage))
            {
                // Infinity or NaN from any earlier division is replaced by 0 and logged once with
                // the dungeon id.
                tempDamage = 0;
                //打印日志
                LogMan.ErrorOnce("副本:{0}中战斗伤害出现异常，直接设为0",Singleton<FightCommonStatus>.Instance.DungeonId);            
            }

            // Without config, the unfloated value is returned after the NaN check.
            if (conf == null) return tempDamage;
            // The float bounds move the damage down and up by damage_float_rate: 100 with 0.1
            // gives 90 and 110, and a draw of 0.5 maps to 100.
            var minDamageRate = (1 - conf.damage_float_rate)*tempDamage;
            var maxDamageRate = (1 + conf.damage_float_rate)*tempDamage;

            // Zero or negative damage, or a float rate of 0 or less, puts max at or below min. In
            // that case min is returned without a random draw, e.g. -50 with 0.1 returns -45.
            if(maxDamageRate <= minDamageRate) return minDamageRate;
            //伤害浮动
            return Singleton<FightCommonStatus>.Instance.RandomSingle(status) *(maxDamageRate - minDamageRate)+ minDamageRate;
        }

        /// <summary>
        /// 获得最终的伤害种类，主要决定是否有真正伤害
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="damageType"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static DamageType GetRealDamageType(IFightActor caster, DamageType damageType, RandomStatus status)
        {
            // Holy input stays holy. Otherwise a non-zero holy-damage probability gets one draw
            // that can convert the hit to holy, and a zero probability returns the input without
            // consuming a draw.
            if (damageType == DamageType.HOLY) return damageType;
            var holyDamageProbability = caster.GetStatusValue(StatusValueType.HOLY_DAMAGE_PROBABILITY);
            if (!ExtendedFloat.IsZero(holyDamageProbability))
            {
                var ret = Singleton<FightCommonStatus>.Instance.RandomSingle(status);
                if (ret < holyDamageProbability)
                {
                    return DamageType.HOLY;
                }
            }
            return damageType;
        }

        /// <summary>
        /// 技能基础伤害计算
        /// </summary>
        /// <returns></returns>
        public static double GetSkillBaseDamage(IFightActor caster, ISkillData skillData)
        {
            var result = skillData.DamageBaseValue;
            //试炼场属性技能伤害
            if (Singleton<FightCommonStatus>.Instance.IsStripped)
            {
                // The top-arena rate scales only the flat base value, because it is applied before
                // the attribute terms are added.
                result *= skillData.TopArenaSkillDamageRate;
            }

            // Each term adds a caster attribute times its parameter. For example, base 100 at a
            // stripped rate of 0.5 gives 50; adding attack 200 × 0.3 = 60 gives 110.
            result += (float)(caster.GetVariableValue(skillData.DamageAttributeType1)*skillData.DamageAttributeParam1);
            result += (float)(caster.GetVariableValue(skillData.DamageAttributeType2)*skillData.DamageAttributeParam2);

            //英雄上阵经过了一段时间
            if (CaptainUnlocked(caster, skillData))
            {
                // The captain and PVP rates scale the whole sum, so 110 with a captain rate of 1.2
                // becomes 132.
                result *= skillData.CaptainSkillDamageRate;
            }

            //pvp战斗
            if (Singleton<FightCommonStatus>.Instance.IsPVP)
            {
                result *= skillData.PvpSkillDamageRate;
            }
            return result;
        }

        /// <summary>
        /// 技能Buff基础伤害计算
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="skillData"></param>
        /// <returns></returns>
        public static double GetBuffBaseDamage(IFightActor caster, ISkillData skillData)
        {
            // Same order as GetSkillBaseDamage, using the buff-specific base value, attributes and
            // rates.
            var result = skillData.BuffDamageBaseValue;

            //试炼场属性技能伤害
            if (Singleton<FightCommonStatus>.Instance.IsStripped)
            {
                result *= skillData.TopArenaBuffDamageRate;
            }

            result += (float)(caster.GetVariableValue(skillData.BuffDamageAttribute1)*skillData.BuffDamageAttribute1Param);
            result += (float)(caster.GetVariableValue(skillData.BuffDamageAttribute2)*skillData.BuffDamageAttribute2Param);

            //英雄上阵一定时间后
            if (CaptainUnlocked(caster, skillData))
            {
                result *= skillData.CaptainBuffDamageRate;
            }

            //pvp战斗
            if (Singleton<FightCommonStatus>.Instance.IsPVP)
            {
                result *= skillData.PvpBuffDamageRate;
            }
            return result;
        }

        /// <summary>
        /// 计算buff基础伤害
        /// </summary>
        /// <param name="conf"></param>
        /// <param name="caster"></param>
        /// <returns></returns>
        public static double CalcBuffBaseDamage(ConfBuff conf, IFightActor caster)
        {
            // Reads a ConfBuff row directly: base plus two attribute terms, with none of the
            // arena, captain or PVP rates. Inside this method the conf parameter hides the static
            // formula config.
            double result = conf.BuffDamageBaseValue;
            result += caster.GetVariableValue(conf.BuffDamageAttribute1)*conf.BuffDamageAttribute1Param;
            result += caster.GetVariableValue(conf.BuffDamageAttribute2)*conf.BuffDamageAttribute2Param;
            return result;
        }

        /// <summary>
        /// 英雄是否上阵一定时间，后触发的额外伤害
        /// </summary>
        /// <param name="caster"></param>
        /// <param name="skillData"></param>
        /// <returns></returns>
        static bool CaptainUnlocked(IFightActor caster, ISkillData skillData)
        {
            // Either unlock is enough. A required grade of 0 or less disables that check, so a
            // skill with both grades at 0 never unlocks.
            if (skillData.CaptainUnlockedGrade > 0 && caster.GetCaptainGrade() >= skillData.CaptainUnlockedGrade)
            {
                return true;
            }
            if (skillData.StarUnlockedGrade > 0 && caster.GetStar() >= skillData.StarUnlockedGrade)
            {
                return true;
            }
            return false;
        }

        #endregion
    }

}
