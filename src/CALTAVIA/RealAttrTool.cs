/*
 * Turns hero attribute values into display strings. The display name is a localized lookup keyed
 * by the enum member's name. The value goes through a switch that picks one of three formats by
 * attribute type: a whole number, a percentage of a fraction, or a percentage of a bonus over a
 * base of 1. The hero overload reads the raw value and hands it to the (type, value) overload,
 * which calls one of the two private formatters. Types not listed in the switch log an error and
 * come back as an empty string.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class RealAttrTool
    {
        /// <summary>
        /// The enum member's ToString name is the localization key passed to Locale.L, so renaming
        /// an enum member changes which localized text is found.
        /// </summary>
        public static string GetDisplayName(RealAttributeType attr_type)
        {
            return Locale.L(attr_type.ToString());
        }

        /// <summary>
        /// Reads the raw value from the hero and formats it with the (type, value) overload below;
        /// a null hero gives an empty string and logs nothing.
        /// </summary>
        public static string GetDisplayValue(DataHero hero, RealAttributeType attr_type)
        {
            return hero != null ? GetDisplayValue(attr_type, hero.GetAttributeValue(attr_type)) : string.Empty;
        }

        /// <summary>
        /// Each group of fall-through cases shares one return, so moving an attribute between
        /// groups only means moving its case label. An attribute that appears in no group reaches
        /// the default branch.
        /// </summary>
        public static string GetDisplayValue(RealAttributeType attr_type, double value)
        {
            switch (attr_type)
            {
                //以value显示展示的类型
                case RealAttributeType.REAL_NONE:
                case RealAttributeType.REAL_PHYSIC_ATTACK:
                case RealAttributeType.REAL_MAGIC_ATTACK:
                case RealAttributeType.REAL_PHYSIC_DEFENCE:
                case RealAttributeType.REAL_MAGIC_DEFENCE:
                case RealAttributeType.REAL_IGNORE_DEFENCE:
                case RealAttributeType.REAL_HP:
                case RealAttributeType.REAL_HP_RECOVER:
                case RealAttributeType.REAL_ALTERNATE_HP_RECOVER:
                case RealAttributeType.REAL_PHYSIC_PENETRATION_ABS:
                case RealAttributeType.REAL_MAGIC_PENETRATION_ABS:
                case RealAttributeType.REAL_HOLY_ATTACK_ABS:
                case RealAttributeType.REAL_HOLY_ATTACK_ABS_RESISTANCE:
                case RealAttributeType.REAL_PHYSIC_CRITICAL_DAMAGE:
                case RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_DAMAGE:
                case RealAttributeType.REAL_ALTERNATE_RAGE_RECOVER:
                case RealAttributeType.REAL_MOVE_SPEED:
                case RealAttributeType.REAL_ROLE_LEVEL:
                case RealAttributeType.REAL_ROLE_LEVEL2:
                case RealAttributeType.REAL_LOST_HP:
                case RealAttributeType.REAL_INIT_RAGE:
                case RealAttributeType.REAL_RAGE_RECOVER:
                case RealAttributeType.REAL_NOW_HP:

                case RealAttributeType.REAL_ATTACK_PROVIDE_DEFENCE:
                case RealAttributeType.REAL_ATTACK_PROVIDE_HP:
                case RealAttributeType.REAL_DEFENCE_PROVIDE_ATTACK:
                case RealAttributeType.REAL_DEFENCE_PROVIDE_HP:
                case RealAttributeType.REAL_HP_PROVIDE_ATTACK:
                case RealAttributeType.REAL_HP_PROVIDE_DEFENCE:

                case RealAttributeType.REAL_SKILL_POWER:

                case RealAttributeType.REAL_CURE_RAGE:
                case RealAttributeType.REAL_RAGE_RETAIN:

                case RealAttributeType.REAL_ATTACK_RESISTANCE:

                case RealAttributeType.REAL_FIGHTPOWER:

                case RealAttributeType.REAL_EIDOLON_LEVEL:
                case RealAttributeType.REAL_EIDOLON_TOTAL_LEVEL:
                case RealAttributeType.REAL_EIDOLON_TOTAL_COINS:
                    // Flat stats, levels, counts and power are shown as integers, so any fraction
                    // is dropped: 1234.9 shows as "1234".
                    return GetValueFormat(value);
                //以percent百分比显示展示的类型
                case RealAttributeType.REAL_PHYSIC_PENETRATION_RATE:
                case RealAttributeType.REAL_PHYSIC_PROTECT_RATE:
                case RealAttributeType.REAL_MAGIC_PENETRATION_RATE:
                case RealAttributeType.REAL_MAGIC_PROTECT_RATE:
                case RealAttributeType.REAL_PHYSIC_CRITICAL:
                case RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE:
                case RealAttributeType.REAL_PHYSIC_CRITICAL_RATE:
                case RealAttributeType.REAL_PHYSIC_CRITICAL_RESISTANCE_RATE:
                case RealAttributeType.REAL_PHYSIC_VAMPIRISM:
                case RealAttributeType.REAL_PHYSIC_ATTACKS_REFLECT:
                case RealAttributeType.REAL_MISS:
                case RealAttributeType.REAL_MISS_RATE:
                case RealAttributeType.REAL_HIT:
                case RealAttributeType.REAL_HIT_RATE:

                case RealAttributeType.REAL_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_PHYSIC_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_PHYSIC_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_FIRE_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_FIRE_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_ICE_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_ICE_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_ELECTRICITY_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_ELECTRICITY_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_POISON_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_POISON_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_NATURE_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_NATURE_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_DEMON_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_DEMON_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_ALL_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_ALL_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_MULTI_TIMES_DAMAGE_RATE:
                case RealAttributeType.REAL_PVP_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_PVP_DAMAGE_ADD_RATE:

                case RealAttributeType.REAL_ATTACK_RAGE_GAINED_RATE:
                case RealAttributeType.REAL_DAMAGED_RAGE_GAINED_RATE:
                case RealAttributeType.REAL_ALTERNATE_RECOVER_RATE:
                case RealAttributeType.REAL_LOST_HP_RATE:
                case RealAttributeType.REAL_NOW_HP_RATE:
                case RealAttributeType.REAL_TOWER_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_ARENA_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_ENDLESS_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_TOWER_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_ARENA_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_ENDLESS_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_TOWER_MONEY_ADD_RATE:
                case RealAttributeType.REAL_ARENA_MONEY_ADD_RATE:
                case RealAttributeType.REAL_ENDLESS_MONEY_ADD_RATE:
                case RealAttributeType.REAL_MISS_CURE_RATE:

                case RealAttributeType.REAL_HURT_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_HURT_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_DROP_RAGE_GAINED_RATE:
                case RealAttributeType.REAL_LOST_HP_ENEMY_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_FIGHTPOWER_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_FIGHTPOWER_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_PVE_SHIELD_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_PVE_SHIELD_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_FACTIONBOSS_DAMAGE_REDUCE_RATE:
                case RealAttributeType.REAL_FACTIONBOSS_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_WORLD_BOSS_DAMAGE_ADD_RATE:
                case RealAttributeType.REAL_WORLD_BOSS_DAMAGE_REDUCE_RATE:
                    // These values are stored as fractions of 1 and are narrowed to float before
                    // formatting, so 0.125 displays as "12.5%". Very large or very precise doubles
                    // lose digits in that cast.
                    return GetPercentFormat((float)value);

                //以percent加成方式百分比显示展示的类型
                case RealAttributeType.REAL_CURE_RECOVERY:
                case RealAttributeType.REAL_ALL_RECOVERY:
                case RealAttributeType.REAL_ATTACK_ACCELERATE:
                case RealAttributeType.REAL_CAST_ACCELERATE:
                case RealAttributeType.REAL_CD_REDUCE_RATE:
                case RealAttributeType.REAL_RAGE_GAINED_RATE:
                case RealAttributeType.REAL_SKILL_DAMAGE_RATE:
                case RealAttributeType.REAL_ULTIMATE_DAMAGE_RATE:
                case RealAttributeType.REAL_NORMAL_ATTACK_DAMAGE_RATE:
                    // These values are multipliers around a base of 1, and subtracting 1 shows
                    // only the bonus. For example, 1.25 becomes 0.25 and shows "25.0%", 0.8 shows
                    // "-20.0%", and an unmodified 1 shows "0.0%".
                    return GetPercentFormat((float)value - 1);
                default:
                    // Any attribute type without a case lands here, including newly added enum
                    // members. The UI then shows a blank value, not an exception, so a new
                    // attribute needs a case in one of the groups above.
                    LogMan.Error("type = {0}, not implemented.", attr_type);
                    return string.Empty;
            }
        }
        #region 私有接口
        /// <summary>
        /// 将此value转成此格式显示
        /// </summary>
        private static string GetValueFormat(double value)
        {
            // The cast to long truncates toward zero, not rounding: 2.7 gives "2" and -2.7 gives
            // "-2". The format string "{0}" passes the integer's text through unchanged.
            return string.Format("{0}", ((long)value).ToString());
        }
        /// <summary>
        /// 将此value转成此格式显示
        /// </summary>
        private static string GetPercentFormat(float value)
        {
            // Scales a fraction to a percentage and rounds to one decimal with F1, so 0.3333 gives
            // "33.3%". Because no format provider is passed, the decimal separator follows the
            // current culture.
            return string.Format("{0:F1}%", value * 100);
        }
        #endregion
    }
}
