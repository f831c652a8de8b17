/*
 * Describes a buff as loaded from XML configuration. ConfBuff holds its identity, localized text,
 * effect assets and attach bones, damage and heal parameters, overlie and replace settings, three
 * attribute modifiers and special behaviours, with BuffStatus, BuffResistance and BuffStatusValue
 * nested inside. Name passes the stored name through Locale.L. The four path getters share one
 * rule for choosing an asset from an array by index, so callers get a trimmed entry or an empty
 * string instead of an index error. Clone copies the buff shallowly.
 */
using System;
using System.Xml.Serialization;
using CALTAVIA;

namespace CALTAVIA
{
    /// <summary>
    /// Status gauge settings for a buff: initial, max and time-based values, the buff ids to
    /// trigger at zero, at full and at finish, and whether reaching zero or full clears the buff.
    /// The related attribute defaults to REAL_PHYSIC_ATTACK and its two relative values default to
    /// 0.
    /// </summary>
    [Serializable]
    [XmlType("buff_status")]
    public class BuffStatus
    {
        public bool show_status;
        public int status_type;
        public float status_init_value;
        public float status_max_value;
        public float status_time_value;
        public float status_time_percent_value;
        public float status_hurt_value;
        public int status_zero_buff_id;
        public int status_full_buff_id;
        public int buff_finish_buff_id;
        public bool status_zero_clear_buff;
        public bool status_full_clear_buff;
        [Optional]
        public RealAttributeType status_related_attribute = RealAttributeType.REAL_PHYSIC_ATTACK;
        [Optional]
        public float status_init_value_relative_attribute = 0;
        [Optional]
        public float status_max_value_relative_attribute = 0;
    }

    /// <summary>
    /// Resistances a buff grants. resist_buff_type has no initializer, so it stays null unless set,
    /// and both flags start false.
    /// </summary>
    [Serializable]
    [XmlType("resistance")]
    public class BuffResistance
    {
        [Optional]
        public int[] resist_buff_type;

        [Optional]
        public bool resist_fly = false;

        [Optional]
        public bool resist_beat_back = false;
    }

    /// <summary>
    /// One status type paired with a float value; ConfBuff holds these in status_values.
    /// </summary>
    [Serializable]
    [XmlType("status")]
    public class BuffStatusValue
    {
        public StatusValueType type;
        public float value;
    }

    [Serializable]
    [XmlType("buff")]
    public class ConfBuff : System.ICloneable
    {
        [ID]
        public int id;

        [Locale]
        public string name;

        [Locale]
        public string desc;

        [Locale]
        public string effect_desc;

        public FFColor effect_up_color = FFColor.white;

        public FFColor effect_down_color = FFColor.white;

        [Sprite]
        public string icon_path;
        public bool icon_visable = true;

        [Bundle]
        public string[] gfx_path;
        public string gfx_attach_bone;

        public int type = 1;

        public int level = 1;

        public DamageCalculateType calculate_type = DamageCalculateType.SkillDamage;

        public float damage_ratio = 0;

        public DamageType damage_type;

        public DamageAttribute damage_attribute;

        public bool make_death = false;

        [Bundle]
        public string[] firing_gfx_path;

        public string firing_gfx_attach_bone;

        public float firing_radius = 0;

        public float firing_gfx_time = 0;

        public BuffCategory buff_category = BuffCategory.Normal;

        public ControlType control_type;

        [Bundle]
        public string[] control_gfx_path;

        public string control_gfx_attach_bone;

        [Bundle]
        public string[] disappear_gfx_path;

        public float extra_electrification_ratio = 0;

        /// <summary>
        /// interval starts at -1, while the time reduction fields below start at 0.
        /// </summary>
        public float interval = -1;

        public float total_time_reduction_for_boss = 0;

        public float total_time_reduction_for_hero = 0;

        public int overlie_policy = 0;

        public float overlie_param1 = 0;

        public float overlie_param2 = 0;

        public int replace_type1 = 0;

        public int replace_type2 = 0;
        
        public BuffStatus buff_status;

        public bool isTaunt = false;

        /// <summary>
        /// Three attribute slots follow one pattern: a RealAttributeType plus absolute, relative
        /// and weight changes. Each change starts at 0, and REAL_PHYSIC_ATTACK is the default type.
        /// </summary>
        public RealAttributeType attribute1 = RealAttributeType.REAL_PHYSIC_ATTACK;

        public float attribute1_change_absolute = 0;

        public float attribute1_change_relative = 0;

        public float attribute1_change_weight = 0;

        public RealAttributeType attribute2 = RealAttributeType.REAL_PHYSIC_ATTACK;

        public float attribute2_change_absolute = 0;

        public float attribute2_change_relative = 0;

        public float attribute2_change_weight = 0;

        public RealAttributeType attribute3 = RealAttributeType.REAL_PHYSIC_ATTACK;

        public float attribute3_change_absolute = 0;

        public float attribute3_change_relative = 0;

        public float attribute3_change_weight = 0;

        public bool fake_death = false;

        public float fake_death_recover_percent = 0;

        public BuffResistance resistance;

        public float TotalTime = 0;

        public float BuffDamageBaseValue = 1;

        public RealAttributeType BuffDamageAttribute1 = RealAttributeType.REAL_HP;

        public float BuffDamageAttribute1Param = 0;

        public RealAttributeType BuffDamageAttribute2 = RealAttributeType.REAL_HP;

        public float BuffDamageAttribute2Param = 0;

        public HealType heal_type = HealType.Absolute;

        public float heal_value = 0;

        public HealType heal_rage_type = HealType.Absolute;

        public float heal_rage_value = 0;

        public float max_suck_damage = 0;

        public float aoe_damage = 0;

        public float aoe_radius = 0;

        public float disappear_gfx_life_time = 0;

        public float disappear_gfx_disappear_time = 0;

        public string disappear_gfx_attach_bone = "";

        public float disappear_damage = 0;

        public float disappear_damage_radius = 0;

        [Optional]
        public float shield_damage_value = 0;

        [Optional]
        public bool transfer_damage = false;

        [Optional]
        public BuffStatusValue[] status_values;

        [Optional]
        public float damage_voldo_percent = 0;

        [Optional]
        public float max_damage_relative = 1;

        [Optional]
        public StatusType[] status_types;

        [Optional]
        public int[] related_buff_types;

        [Optional]
        public int[] related_buffs;
        
        [Optional]
        public bool add_shell = false;

        [Optional]
        public float buff_receiver_hurt_by_buff_caster_damage_factor = 0;

        public string Name
        {
            get { return Locale.L(name); }
        }

        /// <summary>
        /// MemberwiseClone copies each field as it stands. Arrays such as gfx_path and objects such
        /// as buff_status and resistance end up shared between the clone and this buff, so changing
        /// an element in one shows in the other; reassigning a field on one does not.
        /// </summary>
        public virtual object Clone()
        {
            ConfBuff cloneBuff = (ConfBuff)this.MemberwiseClone();
            return  cloneBuff;
        }


        /// <summary>
        /// Returns "" when gfx_path is null or empty, the first entry when index is negative or
        /// past the end, and otherwise the entry at index, trimmed in both cases. With two entries,
        /// index 1 gives the second, and index 2 or -1 falls back to the first.
        /// </summary>
        public string getGfxPath(int index)
        {
            if (gfx_path == null || gfx_path.Length == 0)
            {
                return "";
            }
            else if((index <0 ) || !( index< gfx_path.Length))
            {
                return gfx_path[0].Trim();
            }
            return gfx_path[index].Trim();
        }

        /// <summary>
        /// Same fallback as getGfxPath, applied to firing_gfx_path.
        /// </summary>
        public string getFiringGfxPath(int index)
        {
            if (firing_gfx_path == null || firing_gfx_path.Length == 0)
            {
                return "";
            }
            else if ((index < 0) || !(index < firing_gfx_path.Length))
            {
                return firing_gfx_path[0].Trim();
            }
            return firing_gfx_path[index].Trim();
        }

        /// <summary>
        /// Same fallback as getGfxPath, applied to control_gfx_path.
        /// </summary>
        public string getControlGfxPath(int index)
        {
            if (control_gfx_path == null || control_gfx_path.Length == 0)
            {
                return "";
            }
            else if ((index < 0) || !(index < control_gfx_path.Length))
            {
                return control_gfx_path[0].Trim();
            }
            return control_gfx_path[index].Trim();
        }

        /// <summary>
        /// Same fallback as getGfxPath, applied to disappear_gfx_path.
        /// </summary>
        public string getDisappearGfxPath(int index)
        {
            if (disappear_gfx_path == null || disappear_gfx_path.Length == 0)
            {
                return "";
            }
            else if ((index < 0) || !(index < disappear_gfx_path.Length))
            {
                return disappear_gfx_path[0].Trim();
            }
            return disappear_gfx_path[index].Trim();
        }
    }
}
