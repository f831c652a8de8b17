/*
 * Serializes an access record that combines display text, module enums, preview settings, three
 * nested conditions and an unlock reward array. Read and Write walk the fields in the same order.
 * Strings go to StringSerializer, conditions to ConfAccess_ConfConditionSerializer and rewards to
 * ArrayConfBonusSerializer. Any field added or moved must change both methods, or every later
 * value is read from the wrong offset.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAccessSerializer : IConfigSerializer
{
	/// <summary>
	/// Writes the same field sequence as Write, but strings, conditions and rewards go through
	/// their LuaWrite counterparts instead.
	/// </summary>
	public static void LuaWrite(System.IO.BinaryWriter o, ConfAccess d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		StringSerializer.LuaWrite(o, d.icon);
		o.Write(d.id);
		o.Write((int)d.module);
		StringSerializer.LuaWrite(o, d.name);
		StringSerializer.LuaWrite(o, d.preview_desc);
		o.Write(d.preview_enabled);
		o.Write(d.preview_priority);
		o.Write((int)d.related_main_town_module);
		StringSerializer.LuaWrite(o, d.specfic_unlock_prompt_locale);
		StringSerializer.LuaWrite(o, d.specfic_unlock_prompt_short_locale);
		o.Write(d.system_reward_identity);
		o.Write(d.talkid);
		ConfAccess_ConfConditionSerializer.LuaWrite(o, d.unlock_condition);
		ArrayConfBonusSerializer.LuaWrite(o, d.unlock_rewards);
		o.Write(d.use_specfic_unlock_prompt);
		ConfAccess_ConfConditionSerializer.LuaWrite(o, d.useable_condition);
		ConfAccess_ConfConditionSerializer.LuaWrite(o, d.visibie_condition);
		o.Write(d.will_show);
	}

	/// <summary>
	/// Returns null, so this serializer offers no per-field metadata.
	/// </summary>
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}

	object IConfigSerializer.Read (BinaryReader reader)
	{
	    return Read (reader);
	}

	void IConfigSerializer.Write (BinaryWriter writer, object o)
	{
	   // A null argument casts to null and is written as a false flag, while an object of another
	   // type throws InvalidCastException.
	   Write(writer, (ConfAccess)o);
	}

	public static ConfAccess Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfAccess a = new ConfAccess();
			a.icon = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			// Both ModuleName values travel as their Int32 value, and the cast does not check that
			// the number names a defined member.
			a.module = (ModuleName)o.ReadInt32();
			a.name = StringSerializer.Read(o);
			a.preview_desc = StringSerializer.Read(o);
			a.preview_enabled = o.ReadBoolean();
			a.preview_priority = o.ReadInt32();
			a.related_main_town_module = (ModuleName)o.ReadInt32();
			a.specfic_unlock_prompt_locale = StringSerializer.Read(o);
			a.specfic_unlock_prompt_short_locale = StringSerializer.Read(o);
			a.system_reward_identity = o.ReadInt32();
			a.talkid = o.ReadInt32();
			// Each nested condition carries its own presence flag, so a missing condition reads
			// back as null without shifting later fields.
			a.unlock_condition = ConfAccess_ConfConditionSerializer.Read(o);
			a.unlock_rewards = ArrayConfBonusSerializer.Read(o);
			a.use_specfic_unlock_prompt = o.ReadBoolean();
			a.useable_condition = ConfAccess_ConfConditionSerializer.Read(o);
			a.visibie_condition = ConfAccess_ConfConditionSerializer.Read(o);
			a.will_show = o.ReadBoolean();
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAccess d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		StringSerializer.Write(o, d.icon);
		o.Write(d.id);
		o.Write((int)d.module);
		StringSerializer.Write(o, d.name);
		StringSerializer.Write(o, d.preview_desc);
		o.Write(d.preview_enabled);
		o.Write(d.preview_priority);
		o.Write((int)d.related_main_town_module);
		StringSerializer.Write(o, d.specfic_unlock_prompt_locale);
		StringSerializer.Write(o, d.specfic_unlock_prompt_short_locale);
		o.Write(d.system_reward_identity);
		o.Write(d.talkid);
		ConfAccess_ConfConditionSerializer.Write(o, d.unlock_condition);
		ArrayConfBonusSerializer.Write(o, d.unlock_rewards);
		o.Write(d.use_specfic_unlock_prompt);
		ConfAccess_ConfConditionSerializer.Write(o, d.useable_condition);
		ConfAccess_ConfConditionSerializer.Write(o, d.visibie_condition);
		o.Write(d.will_show);
	}
}
}
