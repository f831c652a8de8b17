/*
 * Converts ConfItemMagic records to and from a binary stream behind a one-byte presence flag,
 * offering only Read and Write with no LuaWrite. Per-level attribute lists go through
 * ArrayConfItemMagic_MagicAttributeSerializer, strings and id arrays through their own
 * serializers, and numbers and flags are written directly. Read consumes the fields in exactly the
 * order Write emits them, so both must change together.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemMagicSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		/// <summary>
		/// Throws InvalidCastException for an object that is not a ConfItemMagic; null is written
		/// as just the false flag.
		/// </summary>
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemMagic)o);
		}
		
		/// <summary>
		/// A false flag returns null without reading further; otherwise every field is filled in
		/// Write's order, and a truncated stream throws before returning.
		/// </summary>
		public static ConfItemMagic Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemMagic d =new ConfItemMagic();
			d.base_level = o.ReadInt32();
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			// Unlike jump_type and type, filter_type is held as a plain int, so it is read and
			// written with no enum cast.
			d.filter_type = o.ReadInt32();
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			// Each element is a MagicAttribute that itself holds an attribute array, so this one
			// call can consume a variable, nested run of bytes.
			d.magic_attributes = ArrayConfItemMagic_MagicAttributeSerializer.Read(o);
			d.max_level = o.ReadInt32();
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
		/// Writes true and every field in the order Read expects, or a lone false for null.
		/// </summary>
		public static void Write(System.IO.BinaryWriter o, ConfItemMagic d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.base_level);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			o.Write(d.filter_type);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write((Int32)d.jump_type);
			ArrayConfItemMagic_MagicAttributeSerializer.Write(o, d.magic_attributes);
			o.Write(d.max_level);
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
