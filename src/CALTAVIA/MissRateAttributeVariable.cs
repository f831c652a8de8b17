/*
 * Defines one RealAttributeVariable subclass per hero stat, each tying one or two fields of
 * DataHeroBaseData to the value kept by the base class. A caller passes the hero data and a town
 * flag to UpdateValue, which reads the matching field and hands it to SetAttributeValue, while
 * VomitBaseTypes names the AttributeType entries that value is built from. Apart from the combined
 * move-speed class, every UpdateValue reads exactly one field, ignores the town flag and reports
 * exactly one AttributeType. The attack and damaged rage-gain classes call a two-argument form of
 * SetAttributeValue with a leading 1. None of the classes declares fields of its own, so any
 * stored value lives in the base class.
 */
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 命中衰减
    /// </summary>
    public class MissRateAttributeVariable : RealAttributeVariable
    {
        /// <summary>
        /// Copies MissRate from the hero data as it is, with no scaling or clamping. The inTown
        /// flag is not read, so the result is the same in town and in a fight. Most classes below
        /// repeat this shape, so renaming a field in DataHeroBaseData means editing the class that
        /// reads it here.
        /// </summary>
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.MissRate);
        }

        /// <summary>
        /// Builds a new one-element array on every call, so a caller that changes the returned
        /// array cannot affect what later calls return. The entry, MISS_RATE, names the same stat
        /// as the MissRate field read in UpdateValue. Renaming one of the two without the other
        /// breaks the link this class expresses.
        /// </summary>
        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.MISS_RATE };
        }
    }

    /// <summary>
    /// 命中等级
    /// </summary>
    public class HitAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Hit and HitRate are separate fields, each copied by its own class. Nothing here
            // converts one into the other or combines them.
            SetAttributeValue(baseData.Hit);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.HIT };
        }
    }

    public class HitRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Passes HitRate through unchanged, so any limit on its range has to come from the
            // data or from SetAttributeValue.
            SetAttributeValue(baseData.HitRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.HIT_RATE };
        }
    }

    /// <summary>
    /// Attack speed-up and cast speed-up (the next class) are kept as two independent values. Each
    /// class copies only its own field.
    /// </summary>
    public class AttackAccelerateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.AttackAccelerate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ATTACK_ACCELERATE };
        }
    }

    public class CastAccelerateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.CastAccelerate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.CAST_ACCELERATE };
        }
    }

    public class CdReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The cooldown reduction value is stored as given, without clamping, so a value at or
            // above the full rate reaches SetAttributeValue unchanged.
            SetAttributeValue(baseData.CdReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.CD_REDUCE_RATE };
        }
    }

    public class RageGainedRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // General rage gain is read from its own field. The attack and damaged rage-gain
            // classes further down read separate fields and do not include this one.
            SetAttributeValue(baseData.RageGainedRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.RAGE_GAINED_RATE };
        }
    }

    public class AlternateRageRecoverAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Copies the alternate rage recovery field. It is a different value from
            // AlternateRecoverRate, which has its own class near the end.
            SetAttributeValue(baseData.AlternateRageRecover);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ALTERNATE_RAGE_RECOVER };
        }
    }

    /// <summary>
    /// Damage add and damage reduce rates are stored as two separate values. Neither class
    /// subtracts or combines one with the other.
    /// </summary>
    public class DamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.DamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DAMAGE_ADD_RATE };
        }
    }

    public class DamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.DamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DAMAGE_REDUCE_RATE };
        }
    }


    /// <summary>
    /// From here on, each damage element (physic, fire, ice, electricity, poison, nature, demon)
    /// and an all-damage entry gets a reduce-rate class and an add-rate class. Each class copies
    /// its own field and reports its own AttributeType.
    /// </summary>
    public class PhysicDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.PhysicDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.PHYSIC_DAMAGE_REDUCE_RATE };
        }
    }

    public class PhysicDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.PhysicDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.PHYSIC_DAMAGE_ADD_RATE };
        }
    }

    public class FireDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Element-specific rates such as this one are copied alone. They are not added to the
            // generic DamageReduceRate or DamageAddRate values.
            SetAttributeValue(baseData.FireDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.FIRE_DAMAGE_REDUCE_RATE };
        }
    }

    public class FireDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.FireDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.FIRE_DAMAGE_ADD_RATE };
        }
    }

    public class IceDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.IceDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ICE_DAMAGE_REDUCE_RATE };
        }
    }

    public class IceDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.IceDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ICE_DAMAGE_ADD_RATE };
        }
    }

    public class ElectricityDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.ElectricityDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ELECTRICITY_DAMAGE_REDUCE_RATE };
        }
    }

    public class ElectricityDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.ElectricityDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ELECTRICITY_DAMAGE_ADD_RATE };
        }
    }

    public class PoisonDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Poison reduce and add rates follow the same one-field pattern. Each value goes
            // through untouched whatever its sign or size.
            SetAttributeValue(baseData.PoisonDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.POISON_DAMAGE_REDUCE_RATE };
        }
    }

    public class PoisonDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.PoisonDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.POISON_DAMAGE_ADD_RATE };
        }
    }

    public class NatureDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.NatureDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.NATURE_DAMAGE_REDUCE_RATE };
        }
    }

    public class NatureDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.NatureDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.NATURE_DAMAGE_ADD_RATE };
        }
    }

    public class DemonDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.DemonDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DEMON_DAMAGE_REDUCE_RATE };
        }
    }

    public class DemonDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.DemonDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DEMON_DAMAGE_ADD_RATE };
        }
    }

    public class AllDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The all-damage reduce rate comes from its own field in the hero data. This class
            // does not sum the per-element reduce rates above.
            SetAttributeValue(baseData.AllDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ALL_DAMAGE_REDUCE_RATE };
        }
    }

    public class AllDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The all-damage add rate is likewise a stored field, not a total of the per-element
            // add rates.
            SetAttributeValue(baseData.AllDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ALL_DAMAGE_ADD_RATE };
        }
    }

    public class MultiTimesDamageRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Copies MultiTimesDamageRate unchanged, using the same one-argument call as most
            // classes in this file.
            SetAttributeValue(baseData.MultiTimesDamageRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.MULTI_TIMES_DAMAGE_RATE };
        }
    }

    public class AttackRageGainedRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Unlike most classes here, this call uses the two-argument overload of
            // SetAttributeValue. It passes the constant 1 first and AttackRageGainedRate second,
            // so how the two are combined depends on that overload in the base class.
            SetAttributeValue(1, baseData.AttackRageGainedRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ATTACK_RAGE_GAINED_RATE };
        }
    }

    public class DamagedRageGainedRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Follows the same two-argument form as the attack rage-gain class, with 1 first and
            // DamagedRageGainedRate second. Changing either call to the one-argument form would
            // change how the base class receives the value.
            SetAttributeValue(1, baseData.DamagedRageGainedRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DAMAGED_RAGE_GAINED_RATE };
        }
    }

    public class MoveSpeedTownAbsAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Exposes only the town move speed, whatever the inTown flag says. The combined class
            // below uses this same field when the flag is true.
            SetAttributeValue(baseData.MoveSpeedTownAbs);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.MOVE_SPEED_TOWN_ABS };
        }
    }

    public class MoveSpeedFightAbsAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Exposes only the fight move speed, whatever the inTown flag says. The combined class
            // below uses this same field when the flag is false.
            SetAttributeValue(baseData.MoveSpeedFightAbs);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.MOVE_SPEED_FIGHT_ABS };
        }
    }

    /// <summary>
    /// 移动速度，区分战斗和城镇
    /// </summary>
    public class MoveSpeedAttributeVariable : RealAttributeVariable
    {
        /// <summary>
        /// This is the only UpdateValue in the file whose result depends on inTown. For example, a
        /// call with inTown true stores MoveSpeedTownAbs, and the same hero data with inTown false
        /// stores MoveSpeedFightAbs.
        /// </summary>
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The flag must match the scene the hero is in when this runs. The stored value stays
            // whichever speed was chosen at the last update.
            if (inTown)
            {
                SetAttributeValue(baseData.MoveSpeedTownAbs);
            }
            else
            {
                SetAttributeValue(baseData.MoveSpeedFightAbs);
            }
        }

        public override AttributeType[] VomitBaseTypes()
        {
            // Lists both source types, not just the one picked for the current scene. A change to
            // either town or fight speed is therefore tied to this variable.
            return new AttributeType[] { AttributeType.MOVE_SPEED_TOWN_ABS, AttributeType.MOVE_SPEED_FIGHT_ABS };
        }
    }

    public class InitRageAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Copies the starting rage value as stored.
            SetAttributeValue(baseData.InitRage);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.INIT_RAGE };
        }
    }

    public class RageRecoverAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Rage recovery is read from its own field, separate from the rage-gain rates above.
            SetAttributeValue(baseData.RageRecover);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.RAGE_RECOVER };
        }
    }

    public class AlternateRecoverRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Copies AlternateRecoverRate unchanged; the inTown flag has no effect on it.
            SetAttributeValue(baseData.AlternateRecoverRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ALTERNATE_RECOVER_RATE };
        }
    }

    /// <summary>
    /// 技能伤害加成
    /// </summary>
    public class SkillDamageRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Passes SkillDamageRate straight through, with no link to the generic or element
            // damage rates.
            SetAttributeValue(baseData.SkillDamageRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.SKILL_DAMAGE_RATE };
        }
    }

    /// <summary>
    /// 爬塔金币获得加成
    /// </summary>
    public class TowerMoneyAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Tower money bonus is copied as it is. It is tracked apart from the arena and endless
            // bonuses that follow.
            SetAttributeValue(baseData.TowerMoneyAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.TOWER_MONEY_ADD_RATE };
        }
    }

    /// <summary>
    /// 竞技场金币获得加成
    /// </summary>
    public class ArenaMoneyAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Arena money bonus is a separate field, not shared with the tower or endless bonuses.
            SetAttributeValue(baseData.ArenaMoneyAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ARENA_MONEY_ADD_RATE };
        }
    }

    /// <summary>
    /// 无限塔金币获得加成
    /// </summary>
    public class EndlessMoneyAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Endless money bonus comes from its own field, like the other two money bonuses.
            SetAttributeValue(baseData.EndlessMoneyAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            // Like every other class in this file except the combined move-speed class, this
            // returns a single AttributeType matching the field read in UpdateValue.
            return new AttributeType[] { AttributeType.ENDLESS_MONEY_ADD_RATE };
        }
    }
}
