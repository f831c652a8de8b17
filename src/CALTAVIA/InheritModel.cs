/*
 * Turns a hero's base attribute data into final attribute values, with one class per attribute.
 * RealAttributeVariable holds the final number in Value and the same number split into basic,
 * relative and absolute parts in a Unique.AttributeVariable. The protected SetAttributeValue
 * overloads keep the two in step as basic * relative + absolute. Each subclass's UpdateValue reads
 * its fields from DataHeroBaseData and calls one overload, and VomitBaseTypes names the attribute
 * types that formula reads. Physic attack, physic defence and hp add conversion bonuses from each
 * other's base values, while magic attack and defence use abs * (1 + rate). Most of the rest copy
 * a single field, and NoneAttributeVariable computes nothing.
 */
using UnityEngine;

namespace CALTAVIA {
    public abstract class RealAttributeVariable {
        private RotativeValue<double> value64;

        public RealAttributeVariable() {
            value64 = new RotativeValue<double>();
            // The attribute variable starts as basic 0, relative 1 and absolute 0, the same
            // neutral form SetAttributeValue writes for a flat value.
            AttributeVariable = new Unique.AttributeVariable(0, 1f, 0, true);
        }

        /// <summary>
        /// Every subclass here except NoneAttributeVariable ends by calling one SetAttributeValue
        /// overload, which is what keeps Value and AttributeVariable in agreement.
        /// </summary>
        public abstract void UpdateValue(DataHeroBaseData baseData, bool inTown);

        /// <summary>
        /// In each subclass here, the returned list matches exactly the base-data fields its
        /// UpdateValue formula reads, so a change to a formula needs the matching change to its
        /// list.
        /// </summary>
        public abstract AttributeType[] VomitBaseTypes();

        public double Value {
            get { return value64.Value; }
            private set { value64.Value = value; }
        }

        public Unique.AttributeVariable AttributeVariable { get; private set; }

        /// <summary>
        /// For a value supplied as a finished number: it is stored as basic with relative 1 and
        /// absolute 0, so Value equals the input.
        /// </summary>
        public virtual void SetRemoteHeroValue(double value) {
            SetAttributeValue(value);
        }

        /// <summary>
        /// Returns to 0 with the neutral rate 1 and constant 0, the same state the constructor
        /// builds.
        /// </summary>
        public virtual void Clear() {
            value64.Value = 0;
            AttributeVariable.Redefine(value64.Value, 1, 0);
        }

        /// <summary>
        /// A null origin leaves this instance untouched. An origin without an attribute variable
        /// copies only Value and leaves this instance's basic, relative and absolute parts as they
        /// were.
        /// </summary>
        public virtual void Copy(RealAttributeVariable origin) {
            if (origin == null) {
                return;
            }

            Value = origin.Value;

            if (origin.AttributeVariable == null) {
                return;
            }

            var basic = origin.AttributeVariable.Basic;
            var relative = origin.AttributeVariable.Relative;
            var absolute = origin.AttributeVariable.Absolute;

            AttributeVariable.Redefine(basic, relative, absolute);
        }

        protected virtual void SetAttributeValue(double value) {
            Value = value;
            AttributeVariable.Redefine(value, 1, 0);
        }

        protected virtual void SetAttributeValue(double value, double rate) {
            Value = value * rate;
            AttributeVariable.Redefine(value, (float)rate, 0);
        }

        /// <summary>
        /// Value is the final basic * rate + constant, while the attribute variable keeps the three
        /// parts separately. The rate is narrowed to float there, so the stored relative part can
        /// differ slightly from the double used for Value.
        /// </summary>
        protected virtual void SetAttributeValue(double value, double rate, double constant) {
            Value = value * rate + constant;
            AttributeVariable.Redefine(value, (float)rate, constant);
        }
    }

    /// <summary>
    /// 没有真实值的属性数据
    /// </summary>
    public class NoneAttributeVariable : RealAttributeVariable {
        /// <summary>
        /// Does nothing, so Value keeps whatever Clear, Copy or SetRemoteHeroValue last put there,
        /// and no base types are reported.
        /// </summary>
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            };
        }
    }

    public class PhysicAttackAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            // Worked example: defence 250 with rate 0 and per_attack_need_denfence 50 gives 5
            // steps, and times DefenceProvideAttack 2 that is 10. Hp 1000 with rate 0 and
            // per_attack_need_hp 100 gives 10 steps, and times HpProvideAttack 1 that is 10. With
            // attack 100 and rate 0.2, Value is 100 * 1.2 + 20 = 140. The int cast truncates each
            // quotient before the provide factor, so 249 defence gives only 4 steps.
            var value1 = (int)(baseData.PhysicDefenceAbs * (1 + baseData.PhysicDefenceRate) / Config.damageformulaconst.per_attack_need_denfence) * baseData.DefenceProvideAttack;
            var value2 = (int)(baseData.Hp * (1 + baseData.HpRate) / Config.damageformulaconst.per_attack_need_hp) * baseData.HpProvideAttack;
            // The conversion bonuses go into the constant part, so the attack rate does not scale
            // them.
            SetAttributeValue(baseData.PhysicAttackAbs, 1 + baseData.PhysicAttackRate, value1 + value2);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_ATTACK_ABS,
            AttributeType.PHYSIC_ATTACK_RATE,
            AttributeType.PHYSIC_DEFENCE_ABS,
            AttributeType.PHYSIC_DEFENCE_RATE,
            AttributeType.DEFENCE_PROVIDE_ATTACK,
            AttributeType.HP,
            AttributeType.HP_RATE,
            AttributeType.HP_PROVIDE_ATTACK,
        };
        }
    }

    public class MagicAttackAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            // No conversion terms apply: Value is MagicAttackAbs * (1 + MagicAttackRate), so 200
            // with a rate of 0.5 gives 300.
            SetAttributeValue(baseData.MagicAttackAbs, 1 + baseData.MagicAttackRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.MAGIC_ATTACK_ABS,
            AttributeType.MAGIC_ATTACK_RATE,
        };
        }
    }

    public class PhysicDefenceAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            // Mirror of the physic attack formula: physic attack and hp after their rates are
            // turned into whole steps through the per_defence_need divisors, then multiplied by
            // the provide factors.
            var value1 = (int)(baseData.PhysicAttackAbs * (1 + baseData.PhysicAttackRate) / Config.damageformulaconst.per_defence_need_attack) * baseData.AttackProvideDefence;
            var value2 = (int)(baseData.Hp * (1 + baseData.HpRate) / Config.damageformulaconst.per_defence_need_hp) * baseData.HpProvideDefence;
            SetAttributeValue(baseData.PhysicDefenceAbs, 1 + baseData.PhysicDefenceRate, value1 + value2);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_ATTACK_ABS,
            AttributeType.PHYSIC_ATTACK_RATE,
            AttributeType.ATTACK_PROVIDE_DEFENCE,
            AttributeType.PHYSIC_DEFENCE_ABS,
            AttributeType.PHYSIC_DEFENCE_RATE,
            AttributeType.HP,
            AttributeType.HP_RATE,
            AttributeType.HP_PROVIDE_DEFENCE,
        };
        }
    }

    public class MagicDefenceAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            // Same abs * (1 + rate) form as magic attack, with no bonus taken from other
            // attributes.
            SetAttributeValue(baseData.MagicDefenceAbs, 1 + baseData.MagicDefenceRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.MAGIC_DEFENCE_ABS,
            AttributeType.MAGIC_DEFENCE_RATE,
        };
        }
    }

    public class IgnoreDefenceAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            // IgnoreDefence and every single-field variable after it pass one base field through
            // with rate 1 and constant 0. Value equals that field exactly, and the base type list
            // has only that field's type.
            SetAttributeValue(baseData.IgnoreDefenceRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.IGNORE_DEFENCE_RATE,
        };
        }
    }

    public class HpAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            // Attack and defence feed hp the same way. All three cross formulas read raw base
            // fields, not another variable's Value, so physic attack, physic defence and hp can be
            // updated in any order without bonuses feeding back into each other.
            var value1 = (int)(baseData.PhysicAttackAbs * (1 + baseData.PhysicAttackRate) / Config.damageformulaconst.per_hp_need_attack) * baseData.AttackProvideHp;
            var value2 = (int)(baseData.PhysicDefenceAbs * (1 + baseData.PhysicDefenceRate) / Config.damageformulaconst.per_hp_need_defence) * baseData.DefenceProvideHp;
            SetAttributeValue(baseData.Hp, 1 + baseData.HpRate, value1 + value2);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_ATTACK_ABS,
            AttributeType.PHYSIC_ATTACK_RATE,
            AttributeType.ATTACK_PROVIDE_HP,
            AttributeType.PHYSIC_DEFENCE_ABS,
            AttributeType.PHYSIC_DEFENCE_RATE,
            AttributeType.DEFENCE_PROVIDE_HP,
            AttributeType.HP,
            AttributeType.HP_RATE,
        };
        }
    }

    public class HpRecoverAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.HpRecover);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.HP_RECOVER,
        };
        }
    }

    public class AlternateHpRecoverAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.AlternateHpRecover);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.ALTERNATE_HP_RECOVER,
        };
        }
    }

    public class PhysicPenetrationAbsAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicPenetrationAbs);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_PENETRATION_ABS,
        };
        }
    }

    public class PhysicPenetrationRateAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicPenetrationRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_PENETRATION_RATE,
        };
        }
    }

    public class PhysicProtectRateAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicProtectRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_PROTECT_RATE,
        };
        }
    }

    public class MagicPenetrationAbsAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.MagicPenetrationAbs);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.MAGIC_PENETRATION_ABS,
        };
        }
    }

    public class MagicPenetrationRateAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.MagicPenetrationRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.MAGIC_PENETRATION_RATE,
        };
        }
    }

    public class MagicProtectRateAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.MagicProtectRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.MAGIC_PROTECT_RATE,
        };
        }
    }

    public class HolyAttackAbsAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.HolyAttackAbs);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.HOLY_ATTACK_ABS,
        };
        }
    }

    public class HolyAttackAbsResistanceAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.HolyAttackAbsResistance);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.HOLY_ATTACK_ABS_RESISTANCE,
        };
        }
    }

    /// <summary>
    /// The critical value, its resistance and their rate and damage variants are separate fields.
    /// Nothing here links them, and each is stored as read.
    /// </summary>
    public class PhysicCriticalAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicCritical);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_CRITICAL,
        };
        }
    }

    public class PhysicCriticalResistanceAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicCriticalResistance);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_CRITICAL_RESISTANCE,
        };
        }
    }

    public class PhysicCriticalRateAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicCriticalRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_CRITICAL_RATE,
        };
        }
    }

    public class PhysicCriticalResistanceRateAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicCriticalResistanceRate);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_CRITICAL_RESISTANCE_RATE,
        };
        }
    }

    public class PhysicCriticalDamageAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicCriticalDamage);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_CRITICAL_DAMAGE,
        };
        }
    }

    public class PhysicCriticalResistanceDamageAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicCriticalResistanceDamage);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_CRITICAL_RESISTANCE_DAMAGE,
        };
        }
    }

    public class PhysicVampirismAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicVampirism);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_VAMPIRISM,
        };
        }
    }

    public class PhysicAttacksReflectAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.PhysicAttacksReflect);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.PHYSIC_ATTACKS_REFLECT,
        };
        }
    }

    public class CureRecoveryAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.CureRecovery);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.CURE_RECOVERY,
        };
        }
    }

    /// <summary>
    /// AllRecovery and CureRecovery are independent fields, and neither variable reads the other.
    /// </summary>
    public class AllRecoveryAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            SetAttributeValue(baseData.AllRecovery);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.ALL_RECOVERY,
        };
        }
    }

    public class MissAttributeVariable : RealAttributeVariable {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown) {
            // Same pass-through rule: the list names only MISS, so only that field enters this
            // value.
            SetAttributeValue(baseData.Miss);
        }

        public override AttributeType[] VomitBaseTypes() {
            return new AttributeType[] {
            AttributeType.MISS,
        };
        }
    }
}
