/*
 * Serializes a ConfCommonEmoticon as a presence flag, height and id as 32-bit ints, the sequence
 * and spriteName strings, and then width.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfCommonEmoticonSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfCommonEmoticon)o); }
		public static ConfCommonEmoticon Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCommonEmoticon d = new ConfCommonEmoticon();
			d.height = o.ReadInt32();
			d.id = o.ReadInt32();
			// Both strings sit between fixed-width ints, so width is read correctly only if
			// StringSerializer consumes exactly what it wrote.
			d.sequence = StringSerializer.Read(o);
			d.spriteName = StringSerializer.Read(o);
			d.width = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfCommonEmoticon d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.height);
			o.Write(d.id);
			StringSerializer.Write(o, d.sequence);
			StringSerializer.Write(o, d.spriteName);
			o.Write(d.width);
		}
	}
}
