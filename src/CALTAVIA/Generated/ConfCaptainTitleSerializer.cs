/*
 * Converts a ConfCaptainTitle record to and from binary. After a presence flag come strings, Int32
 * values, one FFVector3 colour and a closing boolean, in ordinal order of the field names.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainTitleSerializer  :  IConfigSerializer
	{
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
			Write(writer, (ConfCaptainTitle)o);
		}		public static ConfCaptainTitle Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCaptainTitle a = new ConfCaptainTitle();
			a.desc = StringSerializer.Read(o);
			a.effect_index = o.ReadInt32();
			a.huge_grade_name = StringSerializer.Read(o);
			// huge_sprite_color is held as an FFVector3 and goes through FFVector3Serializer, so
			// its size in the stream is whatever that serializer writes.
			a.huge_sprite_color = FFVector3Serializer.Read(o);
			a.icon_path = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			a.name = StringSerializer.Read(o);
			a.prestige = o.ReadInt32();
			a.show_in_evolve_effect_ui = o.ReadBoolean();
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainTitle d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.desc);
			o.Write(d.effect_index);
			StringSerializer.Write(o, d.huge_grade_name);
			FFVector3Serializer.Write(o, d.huge_sprite_color);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
			o.Write(d.prestige);
			// The trailing boolean takes one byte, matching the ReadBoolean at the end of Read.
			o.Write(d.show_in_evolve_effect_ui);
		}
	}
}
