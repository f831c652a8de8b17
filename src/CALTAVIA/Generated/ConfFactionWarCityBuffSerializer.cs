/*
 * Serializes a ConfFactionWarCityBuff behind a presence flag: a record of display strings,
 * integers, three enums held as ints, an id array and one boolean. Read and Write list the fields
 * in the same ordinal name order, which puts the capitalised BuffType ahead of every lower-case
 * field.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarCityBuffSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarCityBuff)o);
		}

		public static ConfFactionWarCityBuff Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarCityBuff d = new ConfFactionWarCityBuff();
			d.BuffType = (FactionWarCityBuffType)o.ReadInt32();
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			// jump_type and type reuse enums from ConfObtainWay and ConfItem, and each is cast
			// from a raw int with no check that the value is defined.
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			// A single byte is read here, and any nonzero value becomes true.
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarCityBuff d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The enum's underlying value is written as an int, matching the ReadInt32 in Read.
			o.Write((int)d.BuffType);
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
		}
	}

	#pragma warning restore 219, 162
}
