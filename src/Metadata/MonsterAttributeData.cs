/*
 * Stores a monster's attributes as one float field per attribute and reaches them by reflection
 * instead of a switch. Each enum member's name, lower-cased, is the field name, so adding an
 * attribute only needs a public float field with the matching name. A lookup that finds no field
 * reads as 0 and ignores writes. Values are read as double but stored as float.
 */
using System.Reflection;
using CALTAVIA;

namespace Metadata
{
    /// <summary>
    /// A monster's attributes at one level. Each field is named as its AttributeType in lower
    /// case, which is how GetAttributeValue and SetAttributeValue find it; a type with no field here
    /// reads as 0 and is not kept.
    /// </summary>
    public class MonsterAttributeData
    {
        public float all_recovery;
        public float attack_accelerate;
        public float cast_accelerate;
        public float cd_reduce_rate;
        public float cure_recovery;
        public float damage_add_rate;
        public float damage_reduce_rate;
        public float demon_damage_add_rate;
        public float demon_damage_reduce_rate;
        public float fire_damage_add_rate;
        public float fire_damage_reduce_rate;
        public float hit;
        public float hit_rate;
        public float holy_attack_abs;
        public float holy_attack_abs_resistance;
        public float hp;
        public float hp_rate;
        public float ice_damage_add_rate;
        public float ice_damage_reduce_rate;
        public float ignore_defence_rate;
        public float magic_penetration_rate;
        public float magic_protect_rate;
        public float miss;
        public float miss_cure_rate;
        public float miss_rate;
        public float move_speed;
        public float multi_times_damage_rate;
        public float nature_damage_add_rate;
        public float nature_damage_reduce_rate;
        public float physic_attack_abs;
        public float physic_attack_rate;
        public float physic_attacks_reflect;
        public float physic_critical;
        public float physic_critical_damage;
        public float physic_critical_rate;
        public float physic_critical_resistance;
        public float physic_critical_resistance_damage;
        public float physic_critical_resistance_rate;
        public float physic_damage_add_rate;
        public float physic_damage_reduce_rate;
        public float physic_defence_abs;
        public float physic_defence_rate;
        public float physic_penetration_abs;
        public float physic_penetration_rate;
        public float physic_protect_rate;
        public float physic_vampirism;
        public float skill_damage_rate;
        public float strong_shield;
        public float strong_shield_recover;
        public float weak_shield;
        public float weak_shield_recover;

        private FieldInfo _Field(AttributeType type)
        {
            // For example, a member named PHYSIC_CRITICAL maps to the field physic_critical.
            // GetField(string) searches only public members, so a field must be public to be
            // found.
            return typeof(MonsterAttributeData).GetField(type.ToString().ToLowerInvariant());
        }

        public double GetAttributeValue(AttributeType type)
        {
            FieldInfo field = _Field(type);
            // The boxed value is unboxed as float, so every field here must stay a float or this
            // cast throws.
            return field != null ? (float)field.GetValue(this) : 0d;
        }

        /// <summary>
        /// The value of a real attribute: REAL_X reads field x; a type with no field here reads
        /// as 0.
        /// </summary>
        public double GetRealAttributeValue(RealAttributeType type)
        {
            string name = type.ToString();
            // The REAL_ prefix is stripped first. For example, REAL_HP becomes HP, which
            // lower-cases to hp.
            if (name.StartsWith("REAL_")) name = name.Substring(5);
            FieldInfo field = typeof(MonsterAttributeData).GetField(name.ToLowerInvariant());
            return field != null ? (float)field.GetValue(this) : 0d;
        }

        public void SetAttributeValue(AttributeType type, double value)
        {
            FieldInfo field = _Field(type);
            // The value is narrowed to float, so a double beyond float precision is rounded on
            // storage.
            if (field != null) field.SetValue(this, (float)value);
        }
    }
}
