/*
 * Converts ConfPet, a thirty-field record, between objects and a binary stream. Write and Read
 * form the pair used through IConfigSerializer. LuaWrite walks the same fields in the same order
 * but sends strings and arrays through the nested serializers' LuaWrite methods. Every path starts
 * with a one-byte presence flag. Because fields are positional, Read, Write and LuaWrite have to
 * change together.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetSerializer : IConfigSerializer
	{
		/// <summary>
		/// Mirrors Write field for field. Scalars are written identically, while strings and arrays
		/// use the LuaWrite counterparts. Lua output matches Write output only where those
		/// counterparts do.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfPet d)
		{
			o.Write(d != null);
			if(d == null)return;
			ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.add_attrs);
			o.Write(d.anim_id);
			ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.basic_attrs);
			ArrayStringSerializer.LuaWrite(o, d.bath_actions);
			ArrayStringSerializer.LuaWrite(o, d.click_actions);
			StringSerializer.LuaWrite(o, d.default_name);
			o.Write(d.default_skill_id);
			StringSerializer.LuaWrite(o, d.desc);
			ArrayStringSerializer.LuaWrite(o, d.feed_actions);
			StringSerializer.LuaWrite(o, d.icon);
			StringSerializer.LuaWrite(o, d.icon_bias_frame);
			StringSerializer.LuaWrite(o, d.icon_bias_light);
			StringSerializer.LuaWrite(o, d.icon_frame);
			o.Write(d.id);
			ArrayStringSerializer.LuaWrite(o, d.idle_actions);
			StringSerializer.LuaWrite(o, d.model);
			o.Write(d.moveSpeed);
			o.Write(d.nameHeight);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_ways);
			o.Write(d.offset_radius);
			o.Write(d.offset_y);
			ArrayStringSerializer.LuaWrite(o, d.play_actions);
			o.Write(d.quality);
			StringSerializer.LuaWrite(o, d.run_action);
			o.Write(d.scale);
			StringSerializer.LuaWrite(o, d.stand_action);
			o.Write(d.stand_max_time);
			o.Write(d.stand_min_time);
			ArrayInt32Serializer.LuaWrite(o, d.stars);
			StringSerializer.LuaWrite(o, d.upstar_action);
		}
		/// <summary>
		/// Returns null for this serializer, so callers that inspect Fields get no per-field
		/// metadata.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		/// <summary>
		/// The cast throws InvalidCastException if o is not a ConfPet. A null o passes the cast and
		/// is written as absent.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPet)o);
		}
		/// <summary>
		/// Reads the presence flag, then each field in exactly the order Write emits them. The
		/// stream holds no names at this level, so one misplaced read corrupts every later field.
		/// </summary>
		public static ConfPet Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPet d = new ConfPet();
			d.add_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			d.anim_id = o.ReadInt32();
			d.basic_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			d.bath_actions = ArrayStringSerializer.Read(o);
			d.click_actions = ArrayStringSerializer.Read(o);
			d.default_name = StringSerializer.Read(o);
			d.default_skill_id = o.ReadInt32();
			d.desc = StringSerializer.Read(o);
			d.feed_actions = ArrayStringSerializer.Read(o);
			d.icon = StringSerializer.Read(o);
			d.icon_bias_frame = StringSerializer.Read(o);
			d.icon_bias_light = StringSerializer.Read(o);
			d.icon_frame = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.idle_actions = ArrayStringSerializer.Read(o);
			d.model = StringSerializer.Read(o);
			// moveSpeed, nameHeight, offset_radius, offset_y, scale and the two stand times are
			// Singles of 4 bytes each. They sit between variable-length strings and arrays, so
			// their offsets are not fixed.
			d.moveSpeed = o.ReadSingle();
			d.nameHeight = o.ReadSingle();
			d.obtain_ways = ArrayInt32Serializer.Read(o);
			d.offset_radius = o.ReadSingle();
			d.offset_y = o.ReadSingle();
			d.play_actions = ArrayStringSerializer.Read(o);
			d.quality = o.ReadInt32();
			d.run_action = StringSerializer.Read(o);
			d.scale = o.ReadSingle();
			d.stand_action = StringSerializer.Read(o);
			// stand_max_time is stored before stand_min_time. Both are Singles, so reversing them
			// would swap the bounds without any error.
			d.stand_max_time = o.ReadSingle();
			d.stand_min_time = o.ReadSingle();
			d.stars = ArrayInt32Serializer.Read(o);
			d.upstar_action = StringSerializer.Read(o);
			return d;
		}
		/// <summary>
		/// For a non-null pet, writes a presence flag and then all thirty fields; a null pet
		/// produces one false byte.
		/// </summary>
		public static void Write(BinaryWriter o, ConfPet d)
		{
			o.Write(d != null);
			if(d == null)return;
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.add_attrs);
			o.Write(d.anim_id);
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.basic_attrs);
			ArrayStringSerializer.Write(o, d.bath_actions);
			ArrayStringSerializer.Write(o, d.click_actions);
			StringSerializer.Write(o, d.default_name);
			o.Write(d.default_skill_id);
			StringSerializer.Write(o, d.desc);
			ArrayStringSerializer.Write(o, d.feed_actions);
			StringSerializer.Write(o, d.icon);
			StringSerializer.Write(o, d.icon_bias_frame);
			StringSerializer.Write(o, d.icon_bias_light);
			StringSerializer.Write(o, d.icon_frame);
			o.Write(d.id);
			ArrayStringSerializer.Write(o, d.idle_actions);
			StringSerializer.Write(o, d.model);
			o.Write(d.moveSpeed);
			o.Write(d.nameHeight);
			ArrayInt32Serializer.Write(o, d.obtain_ways);
			o.Write(d.offset_radius);
			o.Write(d.offset_y);
			ArrayStringSerializer.Write(o, d.play_actions);
			o.Write(d.quality);
			StringSerializer.Write(o, d.run_action);
			o.Write(d.scale);
			StringSerializer.Write(o, d.stand_action);
			o.Write(d.stand_max_time);
			o.Write(d.stand_min_time);
			ArrayInt32Serializer.Write(o, d.stars);
			StringSerializer.Write(o, d.upstar_action);
		}
	}
}
