/*
 * Converts ConfItemCaptain records to and from a binary stream. Each record is a presence boolean
 * followed by its fields in one fixed sequence, and Read and Write must share that sequence. The
 * explicit interface members only box or cast, then forward to the static typed methods. Strings
 * go through StringSerializer and int arrays through ArrayInt32Serializer.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemCaptainSerializer : IConfigSerializer
	{
		/// <summary>
		/// Returns null, so callers get no field metadata from this serializer.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// The cast throws InvalidCastException when o is not a ConfItemCaptain; a null o
			// passes the cast and is written as one false byte.
			Write(writer, (ConfItemCaptain)o);
		}
		
		public static ConfItemCaptain Read(BinaryReader o)
		{
			// A false flag marks a null record, so Read returns null after consuming just that one
			// byte.
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemCaptain();
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.exp = o.ReadInt32();
			d.hero_element = o.ReadInt32();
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
		
		public static void Write(BinaryWriter o, ConfItemCaptain d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			o.Write(d.exp);
			o.Write(d.hero_element);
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

}
