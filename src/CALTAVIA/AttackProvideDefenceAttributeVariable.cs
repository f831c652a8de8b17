/*
 * Turns single hero attributes into attribute variables that each copy one value from the hero's
 * base data. Each class overrides the same two members of RealAttributeVariable: UpdateValue reads
 * one value of DataHeroBaseData and hands it to SetAttributeValue, and VomitBaseTypes returns that
 * same attribute as a one-element AttributeType array. In each class the value read and the type
 * returned name the same attribute, so the two methods have to change together. Most classes read
 * a named property of DataHeroBaseData; the two faction boss classes at the end read through
 * GetValue keyed by their AttributeType instead.
 */
namespace CALTAVIA
{
    /// <summary>
    /// 攻转防御
    /// </summary>
    public class AttackProvideDefenceAttributeVariable : RealAttributeVariable
    {
        /// <summary>
        /// Passes the base data value on unchanged, with no scaling or clamping in this method.
        /// </summary>
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.AttackProvideDefence);
        }

        /// <summary>
        /// Builds a new array on each call, so a caller that edits the result does not change what
        /// later calls return.
        /// </summary>
        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ATTACK_PROVIDE_DEFENCE };
        }
    }

    /// <summary>
    /// 攻转生命
    /// </summary>
    public class AttackProvideHpAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Attack to HP is its own AttributeType member, separate from attack to defence, so it
            // needs its own class and its own property.
            SetAttributeValue(baseData.AttackProvideHp);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ATTACK_PROVIDE_HP };
        }
    }

    /// <summary>
    /// 防转攻击
    /// </summary>
    public class DefenceProvideAttackAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The source stat comes first in these names, so this class reads DefenceProvideAttack
            // and returns DEFENCE_PROVIDE_ATTACK; swapping it with the ATTACK_PROVIDE_DEFENCE
            // class would turn the conversion around.
            SetAttributeValue(baseData.DefenceProvideAttack);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DEFENCE_PROVIDE_ATTACK };
        }
    }

    /// <summary>
    /// 防转生命
    /// </summary>
    public class DefenceProvideHpAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The property read here and DEFENCE_PROVIDE_HP below name the same attribute; keep
            // them in step if either is renamed.
            SetAttributeValue(baseData.DefenceProvideHp);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DEFENCE_PROVIDE_HP };
        }
    }

    /// <summary>
    /// 生命转攻击
    /// </summary>
    public class HpProvideAttackAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.HpProvideAttack);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.HP_PROVIDE_ATTACK };
        }
    }

    /// <summary>
    /// 生命转防御
    /// </summary>
    public class HpProvideDefenceAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // This and the five classes before it cover every ordered pair of attack, defence and
            // HP: attack to defence, attack to HP, defence to attack, defence to HP, HP to attack,
            // HP to defence.
            SetAttributeValue(baseData.HpProvideDefence);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.HP_PROVIDE_DEFENCE };
        }
    }

    /// <summary>
    /// 技能强度
    /// </summary>
    public class SkillPowerAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Same copy as the conversions: a base SkillPower of 120 reaches SetAttributeValue as
            // 120.
            SetAttributeValue(baseData.SkillPower);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.SKILL_POWER };
        }
    }

    /// <summary>
    /// 未命中治疗加成%
    /// </summary>
    public class MissCureRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.MissCureRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.MISS_CURE_RATE };
        }
    }

    /// <summary>
    /// 受治疗伤害加成%
    /// </summary>
    public class HurtDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The add rate and the reduce rate after it have separate properties and AttributeType
            // members, so each is read and set on its own.
            SetAttributeValue(baseData.HurtDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.HURT_DAMAGE_ADD_RATE };
        }
    }

    /// <summary>
    /// 受治疗伤害减免%
    /// </summary>
    public class HurtDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.HurtDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.HURT_DAMAGE_REDUCE_RATE };
        }
    }

    /// <summary>
    /// 治疗时获得怒气
    /// </summary>
    public class CureRageAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Read straight from the base data like the others, with no dependence on any other
            // attribute variable.
            SetAttributeValue(baseData.CureRage);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.CURE_RAGE };
        }
    }

    /// <summary>
    /// 大招伤害加成%
    /// </summary>
    public class UltimateDamageRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.UltimateDamageRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ULTIMATE_DAMAGE_RATE };
        }
    }

    /// <summary>
    /// 普通攻击伤害加成%
    /// </summary>
    public class NormalAttackDamageRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Normal attack and ultimate damage rates are separate attributes, each read from its
            // own property.
            SetAttributeValue(baseData.NormalAttackDamageRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.NORMAL_ATTACK_DAMAGE_RATE };
        }
    }

    /// <summary>
    /// 击杀时怒气获取量
    /// </summary>
    public class DropRageGainedRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.DropRageGainedRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.DROP_RAGE_GAINED_RATE };
        }
    }

    /// <summary>
    /// 战斗结束怒气保留%
    /// </summary>
    public class RageRetainAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // One value per hero, copied as is; the only attribute this class returns below is
            // RAGE_RETAIN.
            SetAttributeValue(baseData.RageRetain);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.RAGE_RETAIN };
        }
    }

    /// <summary>
    /// 伤害吸收值
    /// </summary>
    public class AttackResistanceAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Reads AttackResistance and returns ATTACK_RESISTANCE, keeping the one-attribute
            // pairing.
            SetAttributeValue(baseData.AttackResistance);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ATTACK_RESISTANCE };
        }
    }

    /// <summary>
    /// 损失生命时对敌方造成额外伤害
    /// </summary>
    public class LostHpEnemyDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.LostHpEnemyDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.LOST_HP_ENEMY_DAMAGE_ADD_RATE };
        }
    }

    /// <summary>
    /// 对玩家伤害减免%
    /// </summary>
    public class PvpDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // The PvP pair is declared reduce first, then add; order of the classes here has no
            // effect, since each reads only its own property.
            SetAttributeValue(baseData.PvpDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.PVP_DAMAGE_REDUCE_RATE };
        }
    }

    /// <summary>
    /// 对玩家伤害加成%
    /// </summary>
    public class PvpDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.PvpDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.PVP_DAMAGE_ADD_RATE };
        }
    }

    /// <summary>
    /// 死亡之塔增益%
    /// </summary>
    public class TowerDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Tower, arena and endless modes each get one add and one reduce variable; the three
            // add classes come first and the three reduce classes follow.
            SetAttributeValue(baseData.TowerDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.TOWER_DAMAGE_ADD_RATE };
        }
    }

    /// <summary>
    /// 竞技场增伤
    /// </summary>
    public class ArenaDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.ArenaDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ARENA_DAMAGE_ADD_RATE };
        }
    }

    /// <summary>
    /// 永恒之塔增伤
    /// </summary>
    public class EndlessDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.EndlessDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ENDLESS_DAMAGE_ADD_RATE };
        }
    }

    /// <summary>
    /// 死亡之塔减伤%
    /// </summary>
    public class TowerDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Tower reduce reads TowerDamageReduceRate, not the add rate two classes up, and
            // returns the matching TOWER_DAMAGE_REDUCE_RATE.
            SetAttributeValue(baseData.TowerDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.TOWER_DAMAGE_REDUCE_RATE };
        }
    }

    /// <summary>
    /// 竞技场减伤
    /// </summary>
    public class ArenaDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.ArenaDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ARENA_DAMAGE_REDUCE_RATE };
        }
    }

    /// <summary>
    /// 永恒之塔减伤
    /// </summary>
    public class EndlessDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Last of the six mode-specific classes; endless add and reduce stay two separate
            // attributes.
            SetAttributeValue(baseData.EndlessDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.ENDLESS_DAMAGE_REDUCE_RATE };
        }
    }

    /// <summary>
    /// 世界boss增伤
    /// </summary>
    public class WorldBossDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // World boss add and reduce follow the same property-per-attribute pattern as the mode
            // classes above.
            SetAttributeValue(baseData.WorldBossDamageAddRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.WORLD_BOSS_DAMAGE_ADD_RATE };
        }
    }

    /// <summary>
    /// 世界boss减免
    /// </summary>
    public class WorldBossDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            SetAttributeValue(baseData.WorldBossDamageReduceRate);
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.WORLD_BOSS_DAMAGE_REDUCE_RATE };
        }
    }

    /// <summary>
    /// 公会boss增伤
    /// </summary>
    public class FactionBossDamageAddRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Reads through GetValue instead of a named property, keyed by the same AttributeType
            // member that VomitBaseTypes returns below, so both lines must name the same member
            // exactly as written.
            SetAttributeValue(baseData.GetValue(AttributeType.FACTIONBOSS_DAMAGE_Add_RATE));
        }

        public override AttributeType[] VomitBaseTypes()
        {
            return new AttributeType[] { AttributeType.FACTIONBOSS_DAMAGE_Add_RATE };
        }
    }

    /// <summary>
    /// 公会boss减伤
    /// </summary>
    public class FactionBossDamageReduceRateAttributeVariable : RealAttributeVariable
    {
        public override void UpdateValue(DataHeroBaseData baseData, bool inTown)
        {
            // Same GetValue lookup as the class above, here keyed by
            // FACTIONBOSS_DAMAGE_REDUCE_RATE.
            SetAttributeValue(baseData.GetValue(AttributeType.FACTIONBOSS_DAMAGE_REDUCE_RATE));
        }

        public override AttributeType[] VomitBaseTypes()
        {
            // Matches the key passed to GetValue in UpdateValue, so the attribute read and the
            // attribute returned stay the same.
            return new AttributeType[] { AttributeType.FACTIONBOSS_DAMAGE_REDUCE_RATE };
        }
    }
}
