/*
 * Serializes ConfItemWeddingRingExp records with a leading presence boolean, followed by strings,
 * Int32 values, an Int32 array, a boolean and two enums cast to Int32, ending with value. Unlike
 * the virtual-item layout there are no goods fields, so the two formats cannot be swapped even
 * though most fields match. Read, Write and LuaWrite share one field order, and a change to one
 * must be mirrored in the others, or every later field in the stream is misread.
 */
using System;
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfItemWeddingRingExpSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfItemWeddingRingExp d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			StringSerializer.LuaWrite(o, d.icon_footnote_path);
			StringSerializer.LuaWrite(o, d.icon_frame_path);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			o.Write((Int32)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((Int32)d.type);
			StringSerializer.LuaWrite(o, d.use_btn_desc);
			// value is the last field on the wire in both writers, so Read must also read it last.
			o.Write(d.value);
		}
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// Casting a null object yields a null record, which Write stores as a lone false byte;
			// any other runtime type throws InvalidCastException.
			Write(writer, (ConfItemWeddingRingExp)o);
		}

		public static ConfItemWeddingRingExp Read(BinaryReader o)
		{
			// Returns null without reading further when the flag is false; otherwise it builds a
			// fresh record and fills it field by field.
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfItemWeddingRingExp d = new ConfItemWeddingRingExp();
			d.desc1 =  StringSerializer.Read(o);
			d.desc2 =  StringSerializer.Read(o);
			d.desc3 =  StringSerializer.Read(o);
			d.desc4 =  StringSerializer.Read(o);
			d.icon_footnote_path =  StringSerializer.Read(o);
			d.icon_frame_path =  StringSerializer.Read(o);
			d.icon_path =  StringSerializer.Read(o);
			d.id =  o.ReadInt32();
			d.jump_type =  (CALTAVIA.ConfObtainWay.WayType)o.ReadInt32();
			d.name =  StringSerializer.Read(o);
			d.obtain_way_ids =  ArrayInt32Serializer.Read(o);
			d.pile_limit =  o.ReadInt32();
			d.quality =  o.ReadInt32();
			d.show_on_dungeon_first_complete =  o.ReadBoolean();
			// Any Int32 is accepted as a ConfItem.Type, including values that have no named
			// member.
			d.type =  (CALTAVIA.ConfItem.Type)o.ReadInt32();
			d.use_btn_desc =  StringSerializer.Read(o);
			d.value =  o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfItemWeddingRingExp d)
		{
			o.Write(d != null);
			if (d == null) return;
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
			o.Write(d.value);
		}
	}
}
