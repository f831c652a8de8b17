/*
 * Reads and writes ConfItemCard records as a presence boolean followed by each field in one order
 * that Read and Write share. The interface members cast or box and forward to the static methods.
 * Strings and the two int arrays are delegated to StringSerializer and ArrayInt32Serializer, and
 * numbers and the boolean use BinaryWriter's own overloads.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemCardSerializer : IConfigSerializer
	{
		/// <summary>
		/// Null here means no per-field metadata is offered for this type.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemCard)o);
		}
		
		public static ConfItemCard Read(BinaryReader o)
		{
			// When the flag is false, nothing else belongs to this record and null is returned.
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemCard();
			// Each read must mirror the Write call at the same position; reading weight before
			// use_btn_desc, for example, would misalign every later byte.
			d.card_icon_frame_path = StringSerializer.Read(o);
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.exchange_card_ids = ArrayInt32Serializer.Read(o);
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			// The enum travels as a raw Int32, and the cast accepts any number, even one that is
			// not a defined WayType member.
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			d.weight = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemCard d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.card_icon_frame_path);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			ArrayInt32Serializer.Write(o, d.exchange_card_ids);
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
			o.Write(d.weight);
		}

	}

}
