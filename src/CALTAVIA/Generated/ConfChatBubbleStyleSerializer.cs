/*
 * Serializes a ConfChatBubbleStyle record as a presence flag, two 32-bit ints (id, min_vip_level),
 * and then three strings written by StringSerializer, in the same order on both sides.
 */
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfChatBubbleStyleSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChatBubbleStyle)o); }
		public static ConfChatBubbleStyle Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChatBubbleStyle d = new ConfChatBubbleStyle();
			d.id = o.ReadInt32();
			d.min_vip_level = o.ReadInt32();
			// preview_text, style_sprite and text_color are three fields of the same type, so
			// swapping any two of them on one side would still read without error but would assign
			// the wrong values.
			d.preview_text = StringSerializer.Read(o);
			d.style_sprite = StringSerializer.Read(o);
			d.text_color = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfChatBubbleStyle d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			o.Write(d.min_vip_level);
			StringSerializer.Write(o, d.preview_text);
			StringSerializer.Write(o, d.style_sprite);
			StringSerializer.Write(o, d.text_color);
		}
	}
}
