/*
 * Converts a ConfBuff record to and from a binary stream. Each record starts with a one-byte
 * presence flag. When the flag is true, every field follows in a fixed order: floats and ints as
 * raw four-byte values, booleans as one byte and enums as their Int32 value. Strings, arrays,
 * colours and the nested status and resistance records go through their own serializers, which
 * work on the same stream. The static Read and Write must list the fields in exactly the same
 * order, because the stream carries no field names or lengths. Reading one field too few or too
 * many shifts every later field. The IConfigSerializer members let code that holds only an object
 * reach the same static pair.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfBuffSerializer  :  IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Untyped entry point for callers that only know IConfigSerializer; it returns the same
		/// ConfBuff, or null, as the static Read.
		/// </summary>
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		/// <summary>
		/// The cast throws InvalidCastException when o is not a ConfBuff; a null o passes the cast
		/// and is written as an absent record.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfBuff)o);
		}		public static ConfBuff Read(BinaryReader o)
		{
			// A false flag yields null and consumes only that one byte, which matches Write
			// emitting nothing after a false flag.
			if (!o.ReadBoolean()) return null; ConfBuff a = new ConfBuff();
			// Fields follow the ordinal order of their names, capitalised names first
			// (BuffDamageAttribute1 to TotalTime come before add_shell). A new field therefore has
			// to be inserted at the same place in both methods. Enums travel as Int32, and the
			// cast accepts any integer, so a number with no named member becomes an unnamed enum
			// value rather than an error.
			a.BuffDamageAttribute1 = (RealAttributeType)o.ReadInt32();
			a.BuffDamageAttribute1Param = o.ReadSingle();
			a.BuffDamageAttribute2 = (RealAttributeType)o.ReadInt32();
			a.BuffDamageAttribute2Param = o.ReadSingle();
			a.BuffDamageBaseValue = o.ReadSingle();
			a.TotalTime = o.ReadSingle();
			a.add_shell = o.ReadBoolean();
			a.aoe_damage = o.ReadSingle();
			a.aoe_radius = o.ReadSingle();
			a.attribute1 = (RealAttributeType)o.ReadInt32();
			a.attribute1_change_absolute = o.ReadSingle();
			a.attribute1_change_relative = o.ReadSingle();
			a.attribute1_change_weight = o.ReadSingle();
			a.attribute2 = (RealAttributeType)o.ReadInt32();
			a.attribute2_change_absolute = o.ReadSingle();
			a.attribute2_change_relative = o.ReadSingle();
			a.attribute2_change_weight = o.ReadSingle();
			a.attribute3 = (RealAttributeType)o.ReadInt32();
			a.attribute3_change_absolute = o.ReadSingle();
			a.attribute3_change_relative = o.ReadSingle();
			a.attribute3_change_weight = o.ReadSingle();
			a.buff_category = (BuffCategory)o.ReadInt32();
			a.buff_receiver_hurt_by_buff_caster_damage_factor = o.ReadSingle();
			// The nested serializer reads from the same reader, so it must consume exactly the
			// bytes BuffStatusSerializer.Write produced, or calculate_type and everything after it
			// misalign.
			a.buff_status = BuffStatusSerializer.Read(o);
			a.calculate_type = (DamageCalculateType)o.ReadInt32();
			a.control_gfx_attach_bone = StringSerializer.Read(o);
			a.control_gfx_path = ArrayStringSerializer.Read(o);
			a.control_type = (ControlType)o.ReadInt32();
			a.damage_attribute = (DamageAttribute)o.ReadInt32();
			a.damage_ratio = o.ReadSingle();
			a.damage_type = (DamageType)o.ReadInt32();
			a.damage_voldo_percent = o.ReadSingle();
			a.desc = StringSerializer.Read(o);
			a.disappear_damage = o.ReadSingle();
			a.disappear_damage_radius = o.ReadSingle();
			a.disappear_gfx_attach_bone = StringSerializer.Read(o);
			a.disappear_gfx_disappear_time = o.ReadSingle();
			a.disappear_gfx_life_time = o.ReadSingle();
			a.disappear_gfx_path = ArrayStringSerializer.Read(o);
			a.effect_desc = StringSerializer.Read(o);
			a.effect_down_color = FFColorSerializer.Read(o);
			a.effect_up_color = FFColorSerializer.Read(o);
			a.extra_electrification_ratio = o.ReadSingle();
			a.fake_death = o.ReadBoolean();
			a.fake_death_recover_percent = o.ReadSingle();
			a.firing_gfx_attach_bone = StringSerializer.Read(o);
			a.firing_gfx_path = ArrayStringSerializer.Read(o);
			a.firing_gfx_time = o.ReadSingle();
			a.firing_radius = o.ReadSingle();
			a.gfx_attach_bone = StringSerializer.Read(o);
			a.gfx_path = ArrayStringSerializer.Read(o);
			a.heal_rage_type = (HealType)o.ReadInt32();
			a.heal_rage_value = o.ReadSingle();
			a.heal_type = (HealType)o.ReadInt32();
			a.heal_value = o.ReadSingle();
			a.icon_path = StringSerializer.Read(o);
			a.icon_visable = o.ReadBoolean();
			// id sits in the middle of the stream, so a record's id is known only after every
			// field before it has been read.
			a.id = o.ReadInt32();
			a.interval = o.ReadSingle();
			a.isTaunt = o.ReadBoolean();
			a.level = o.ReadInt32();
			a.make_death = o.ReadBoolean();
			a.max_damage_relative = o.ReadSingle();
			a.max_suck_damage = o.ReadSingle();
			a.name = StringSerializer.Read(o);
			a.overlie_param1 = o.ReadSingle();
			a.overlie_param2 = o.ReadSingle();
			// overlie_policy, replace_type1, replace_type2 and type are read as plain integers
			// with no enum cast.
			a.overlie_policy = o.ReadInt32();
			a.related_buff_types = ArrayInt32Serializer.Read(o);
			a.related_buffs = ArrayInt32Serializer.Read(o);
			a.replace_type1 = o.ReadInt32();
			a.replace_type2 = o.ReadInt32();
			a.resistance = BuffResistanceSerializer.Read(o);
			a.shield_damage_value = o.ReadSingle();
			a.status_types = ArrayStatusTypeSerializer.Read(o);
			a.status_values = ArrayBuffStatusValueSerializer.Read(o);
			a.total_time_reduction_for_boss = o.ReadSingle();
			a.total_time_reduction_for_hero = o.ReadSingle();
			a.transfer_damage = o.ReadBoolean();
			a.type = o.ReadInt32();
			return a;
		}		public static void Write(BinaryWriter o, ConfBuff d)
		{
			// The flag goes out first so Read can tell a null record from a present one; for null,
			// only this byte is written.
			o.Write(d != null);
			if (d == null) return;
			// Enum values are cast to int so they take the four bytes the matching ReadInt32 in
			// Read expects.
			o.Write((int)d.BuffDamageAttribute1);
			o.Write(d.BuffDamageAttribute1Param);
			o.Write((int)d.BuffDamageAttribute2);
			o.Write(d.BuffDamageAttribute2Param);
			o.Write(d.BuffDamageBaseValue);
			o.Write(d.TotalTime);
			o.Write(d.add_shell);
			o.Write(d.aoe_damage);
			o.Write(d.aoe_radius);
			o.Write((int)d.attribute1);
			o.Write(d.attribute1_change_absolute);
			o.Write(d.attribute1_change_relative);
			o.Write(d.attribute1_change_weight);
			o.Write((int)d.attribute2);
			o.Write(d.attribute2_change_absolute);
			o.Write(d.attribute2_change_relative);
			o.Write(d.attribute2_change_weight);
			o.Write((int)d.attribute3);
			o.Write(d.attribute3_change_absolute);
			o.Write(d.attribute3_change_relative);
			o.Write(d.attribute3_change_weight);
			o.Write((int)d.buff_category);
			o.Write(d.buff_receiver_hurt_by_buff_caster_damage_factor);
			// Nested values are written by their own serializers at the same position where Read
			// calls the matching Read.
			BuffStatusSerializer.Write(o, d.buff_status);
			o.Write((int)d.calculate_type);
			StringSerializer.Write(o, d.control_gfx_attach_bone);
			ArrayStringSerializer.Write(o, d.control_gfx_path);
			o.Write((int)d.control_type);
			o.Write((int)d.damage_attribute);
			o.Write(d.damage_ratio);
			o.Write((int)d.damage_type);
			o.Write(d.damage_voldo_percent);
			StringSerializer.Write(o, d.desc);
			o.Write(d.disappear_damage);
			o.Write(d.disappear_damage_radius);
			StringSerializer.Write(o, d.disappear_gfx_attach_bone);
			o.Write(d.disappear_gfx_disappear_time);
			o.Write(d.disappear_gfx_life_time);
			ArrayStringSerializer.Write(o, d.disappear_gfx_path);
			StringSerializer.Write(o, d.effect_desc);
			FFColorSerializer.Write(o, d.effect_down_color);
			FFColorSerializer.Write(o, d.effect_up_color);
			o.Write(d.extra_electrification_ratio);
			o.Write(d.fake_death);
			o.Write(d.fake_death_recover_percent);
			StringSerializer.Write(o, d.firing_gfx_attach_bone);
			ArrayStringSerializer.Write(o, d.firing_gfx_path);
			o.Write(d.firing_gfx_time);
			o.Write(d.firing_radius);
			StringSerializer.Write(o, d.gfx_attach_bone);
			ArrayStringSerializer.Write(o, d.gfx_path);
			o.Write((int)d.heal_rage_type);
			o.Write(d.heal_rage_value);
			o.Write((int)d.heal_type);
			o.Write(d.heal_value);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.icon_visable);
			o.Write(d.id);
			o.Write(d.interval);
			o.Write(d.isTaunt);
			o.Write(d.level);
			o.Write(d.make_death);
			o.Write(d.max_damage_relative);
			o.Write(d.max_suck_damage);
			StringSerializer.Write(o, d.name);
			o.Write(d.overlie_param1);
			o.Write(d.overlie_param2);
			o.Write(d.overlie_policy);
			ArrayInt32Serializer.Write(o, d.related_buff_types);
			ArrayInt32Serializer.Write(o, d.related_buffs);
			o.Write(d.replace_type1);
			o.Write(d.replace_type2);
			BuffResistanceSerializer.Write(o, d.resistance);
			o.Write(d.shield_damage_value);
			ArrayStatusTypeSerializer.Write(o, d.status_types);
			ArrayBuffStatusValueSerializer.Write(o, d.status_values);
			o.Write(d.total_time_reduction_for_boss);
			o.Write(d.total_time_reduction_for_hero);
			o.Write(d.transfer_damage);
			o.Write(d.type);
		}
	}
}
