/*
 * Converts ConfItemNormal records, the plain item with only shared item fields, to and from a
 * binary stream behind a one-byte presence flag. Strings and the obtain-way id array go through
 * their own serializers, while id, pile_limit, quality, the flag and both enums are written
 * directly. Read consumes the fields in exactly the order Write emits them, and LuaWrite keeps
 * that order with the LuaWrite variants of the nested serializers.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemNormalSerializer : IConfigSerializer
	{
		/// <summary>
		/// Same field order as Write; only strings and the id array go through their LuaWrite
		/// variants, so this output matches Write only as far as those variants do.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemNormal d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			StringSerializer.LuaWrite(o, d.icon_footnote_path);
			StringSerializer.LuaWrite(o, d.icon_frame_path);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			// The enum is stored as its Int32 value and cast back in Read without checking that it
			// names a member.
			o.Write((Int32)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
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
		/// The cast throws InvalidCastException for any other type, and a null reference is written
		/// as the single false flag.
		/// </summary>
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemNormal)o);
		}
		
		/// <summary>
		/// Returns null on a false flag without consuming more; otherwise builds the record in
		/// Write's order and throws if the stream ends early.
		/// </summary>
		public static ConfItemNormal Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemNormal d =new ConfItemNormal();
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		/// <summary>
		/// Writes true and then each field in the order Read decodes, or a lone false for null.
		/// </summary>
		public static void Write(System.IO.BinaryWriter o, ConfItemNormal d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write((Int32)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((Int32)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}
	}
}
