/*
 * Serializes ConfItemEXPMedicine records. Write and Read exchange a presence flag followed by the
 * fields in one shared order, ending with the Int32 value. LuaWrite produces the same order but
 * passes strings and the int array to the LuaWrite helpers. The interface members box or cast and
 * forward to the static Read and Write.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemEXPMedicineSerializer : IConfigSerializer
	{
		/// <summary>
		/// Booleans, ints and enum casts are written with the same overloads as Write; only the
		/// string and array calls differ.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfItemEXPMedicine d)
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
			// jump_type is stored as its underlying Int32 value, 4 bytes.
			o.Write((int)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((int)d.type);
			StringSerializer.LuaWrite(o, d.use_btn_desc);
			// value comes after use_btn_desc in all three methods; moving it in one without the
			// others would misalign the stream.
			o.Write(d.value);
		}

		/// <summary>
		/// Returns null, so no field metadata is provided.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemEXPMedicine)o);
		}
		
		public static ConfItemEXPMedicine Read(BinaryReader o)
		{
			// A false flag means the record was null, so Read returns null after reading that
			// single byte.
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemEXPMedicine();
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			// Any Int32 is accepted here, including numbers that are not defined WayType members.
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			d.value = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemEXPMedicine d)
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
			o.Write((int)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((int)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
			o.Write(d.value);
		}

	}

}
