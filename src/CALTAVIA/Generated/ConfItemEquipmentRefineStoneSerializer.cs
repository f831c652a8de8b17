/*
 * Converts ConfItemEquipmentRefineStone records to and from a binary stream: a presence boolean,
 * then every field in the order that Read and Write share. The interface members only cast or box
 * and forward to the static typed methods. Strings and the int array go to their own serializers.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemEquipmentRefineStoneSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// The cast throws for a wrong type, while a null o is written as one false byte.
			Write(writer, (ConfItemEquipmentRefineStone)o);
		}
		
		public static ConfItemEquipmentRefineStone Read(BinaryReader o)
		{
			// On a false flag nothing more is read and null is returned.
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemEquipmentRefineStone();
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
			// provided_exp_base and provided_exp_range are two consecutive Int32 values between
			// pile_limit and quality, mirroring Write.
			d.provided_exp_base = o.ReadInt32();
			d.provided_exp_range = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemEquipmentRefineStone d)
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
			o.Write(d.provided_exp_base);
			o.Write(d.provided_exp_range);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((int)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}

	}

}
