/*
 * Reads and writes ConfItemEquipmentFragment records as a presence boolean followed by each field
 * in an order that Read and Write share. The interface members cast or box and forward to the
 * static methods. Strings and the int array are delegated to StringSerializer and
 * ArrayInt32Serializer.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemEquipmentFragmentSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// Throws InvalidCastException for any other type; a null o becomes a single false
			// byte.
			Write(writer, (ConfItemEquipmentFragment)o);
		}
		
		public static ConfItemEquipmentFragment Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemEquipmentFragment();
			// compose_need_count is the first value after the presence flag, ahead of the strings,
			// because Write emits it first.
			d.compose_need_count = o.ReadInt32();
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
			// target_equipment_id sits between show_on_dungeon_first_complete and type in both
			// methods; the one-byte boolean before it means field offsets are not multiples of
			// four.
			d.target_equipment_id = o.ReadInt32();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemEquipmentFragment d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.compose_need_count);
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
			o.Write(d.target_equipment_id);
			o.Write((int)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}

	}

}
