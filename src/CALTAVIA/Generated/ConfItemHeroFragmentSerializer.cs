/*
 * Converts ConfItemHeroFragment records to and from a binary stream behind a one-byte presence
 * flag. The decompose_to bonus array, strings and obtain-way ids go through their own serializers,
 * while ids, counts, flags and enums are written directly as Int32 or bool. Read restores the
 * fields in the exact order Write emits them, and LuaWrite keeps that order while calling the
 * LuaWrite variants of the nested serializers. The interface members forward to the static pair.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemHeroFragmentSerializer : IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemHeroFragment d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			// The bonus array comes first, so every later field's position depends on how many
			// bytes ArrayConfBonusSerializer writes for it.
			ArrayConfBonusSerializer.LuaWrite(o, d.decompose_to);
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			// Written as a plain four-byte integer with no validation against any hero table.
			o.Write(d.hero_id);
			StringSerializer.LuaWrite(o, d.icon_footnote_path);
			StringSerializer.LuaWrite(o, d.icon_frame_path);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			// The enum travels as its Int32 value; Read casts it back without range checks.
			o.Write((Int32)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.req_fragment_count_to_convert);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((Int32)d.type);
			StringSerializer.LuaWrite(o, d.use_btn_desc);
		}
		
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		/// <summary>
		/// A non-ConfItemHeroFragment object throws InvalidCastException here, and null is written
		/// as just the false flag.
		/// </summary>
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemHeroFragment)o);
		}
		
		/// <summary>
		/// Returns null on a false flag without reading further; otherwise it fills a new record in
		/// Write's order and throws if the stream ends before the last field.
		/// </summary>
		public static ConfItemHeroFragment Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemHeroFragment d =new ConfItemHeroFragment();
			d.decompose_to = ArrayConfBonusSerializer.Read(o);
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.hero_id = o.ReadInt32();
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.req_fragment_count_to_convert = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		/// <summary>
		/// Each field must be written in the same position Read expects; moving one line here
		/// without moving it in Read and LuaWrite shifts every later field.
		/// </summary>
		public static void Write(System.IO.BinaryWriter o, ConfItemHeroFragment d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ArrayConfBonusSerializer.Write(o, d.decompose_to);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			o.Write(d.hero_id);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write((Int32)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.req_fragment_count_to_convert);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((Int32)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}
	}
}
